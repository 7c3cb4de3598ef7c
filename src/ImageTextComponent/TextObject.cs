/*
 * Wraps one pooled UI label: a cloned GameObject with an Image background and a Text child.
 * InitData clones the template passed in and parks the clone and its text at a distant stay point
 * (10000,10000). InitForUse resets ActiveTime and alpha, sets the text, widens the background to
 * fit it and re-centres the text. Clear empties the text and parks both again. Callers read Alpha
 * and ActiveTime between these calls.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ImageTextComponent
{
    [System.Serializable]
    public class TextObject : IzPoolElement
    {
        private GameObject m_kTarget;
        private RectTransform m_kTargetTrans;

        private RectTransform m_kPoolRootTrans;

        private Image m_imgBackground;
        private Text m_txtContent;

        private Vector2 m_vec2StayPoint;

        /// <summary>
        /// Write-only. Sets the same alpha on both background and text, keeping their RGB. The
        /// value is clamped to 0..1, so 1.5 gives 1 and -0.2 gives 0. It needs InitData to have
        /// run, or the colour reads hit null fields.
        /// </summary>
        public float Alpha
        {
            set
            {
                Color bg = m_imgBackground.color;
                Color txt = m_txtContent.color;
                float clampVal = Mathf.Clamp01(value);
                m_imgBackground.color = new Color(bg.r,bg.g,bg.b,clampVal);
                m_txtContent.color = new Color(txt.r,txt.g,txt.b,clampVal);
            }
        }

        public GameObject Target
        {
            get
            {
                return m_kTarget;
            }
        }

        public RectTransform TargetTrans
        {
            get
            {
                return m_kTargetTrans;
            }
        }

        /// <summary>
        /// Reset to 0 by InitForUse and Clear; nothing in this class advances it.
        /// </summary>
        public float ActiveTime;

        /// <summary>
        /// param must be a GameObject template; anything else makes kTemplate null and the next
        /// line throws.
        /// </summary>
        public void InitData(object param = null)
        {
            GameObject kTemplate = param as GameObject;
            m_kPoolRootTrans = kTemplate.transform.parent as RectTransform;
            m_kTarget = GameObjectExt.Instantiate(kTemplate, false) as GameObject;
            m_kTargetTrans = m_kTarget.GetComponent<RectTransform>();
            m_imgBackground = m_kTarget.GetComponent<Image>();
            // The Text is taken from child index 0, so the template's child order matters.
            m_txtContent = m_kTargetTrans.GetChild(0).GetComponent<Text>();
            m_kTarget.transform.SetParentExt(m_kPoolRootTrans,false);
            m_vec2StayPoint = new Vector2(10000,10000);
            m_txtContent.rectTransform.anchoredPosition = m_kTargetTrans.anchoredPosition = m_vec2StayPoint;
        }

        public void InitForUse(object param = null)
        {
            ActiveTime = 0;
            Alpha = 1f;
            string kContent = param as string;
            m_kTarget.SetActiveExt(true);
            m_txtContent.text = kContent;
            // Width comes from the preferredWidth of the text just assigned, so the text must be
            // set first; the height keeps the current rect height.
            m_kTargetTrans.sizeDelta = new Vector2(m_txtContent.preferredWidth, m_kTargetTrans.rect.height);
            // InitForUse leaves the root's own position alone, so it stays at the stay point until
            // something moves TargetTrans.
            m_txtContent.rectTransform.anchoredPosition = Vector2.zero;
        }

        public void Clear()
        {
            ActiveTime = 0;
            m_txtContent.text = string.Empty;
            m_txtContent.rectTransform.anchoredPosition =m_kTargetTrans.anchoredPosition = m_vec2StayPoint;
        }

        public void Recycle()
        {

        }

        public void Destroy()
        {
        }
    }
}

using UnityEngine;
using UnityEngine.UI;

namespace ImageTextComponent
{
    /// <summary>
    /// One image of a picture number (a digit, sign or prefix), placed in a TextRoot's LayOut.
    /// </summary>
    public class ImageComponent
    {
        private GameObject m_kTarget;
        private RectTransform m_kTargetTrans;
        private Image m_kImage;

        public ImageComponent()
        {
            m_kTarget = new GameObject("ImageNumber");
            m_kTargetTrans = m_kTarget.AddComponent<RectTransform>();
            m_kImage = m_kTarget.AddComponent<Image>();
        }

        public void Show(RectTransform layout, string spriteName)
        {
            m_kTargetTrans.SetParentExt(layout, false);
            m_kTargetTrans.SetAsLastSibling();
            SpriteManager.GetInstance().SetCachedImage(m_kImage, spriteName, true);
            m_kImage.color = Color.white;
            m_kTarget.SetActiveExt(true);
        }

        /// <summary>
        /// Back to fully opaque (the flying number fades it).
        /// </summary>
        public void Clear()
        {
            m_kImage.color = Color.white;
        }

        public void Recycle()
        {
            Clear();
            m_kTarget.SetActiveExt(false);
            m_kTargetTrans.SetParentExt(ImageText.PoolRoot, false);
            ImageText.RecycleImage(this);
        }

        public void Destroy()
        {
            GameObjectExt.Destroy(m_kTarget);
        }
    }
}

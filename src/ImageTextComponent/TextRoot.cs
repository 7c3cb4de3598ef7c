/*
 * Holds one reusable row: a RectTransform root named "ImageTextRoot" with a "LayOut" child whose
 * HorizontalLayoutGroup expands its children in both axes. The constructor builds this hierarchy
 * and keeps a list of ImageComponent entries. InitData attaches the root under the pool
 * RectTransform passed in and parks it at (10000,10000). InitForUse moves it to the origin, and
 * Clear parks it again and clears each image. Recycle hands the row to ImageText.RecycleTextRoot,
 * reparents it, recycles each image and empties the list.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

namespace ImageTextComponent
{
    [System.Serializable]
    public class TextRoot :IzPoolElement
    {
        //Unity Node
        private GameObject m_kTarget;
        private GameObject m_kLayoutObj;
        private HorizontalLayoutGroup m_kLayout;

        //Parent Node
        private RectTransform m_kPoolRootTrans;

        //Transform
        private RectTransform m_kTargetTrans;
        private RectTransform m_kLayOutTrans;

        //ImageList
        public List<ImageComponent>listImageNumber;

        //Util Vector3
        private Vector2 m_vec2StayPoint;

        public GameObject Target
        {
            get
            {
                return m_kTarget;
            }
        }

        public int ImageCount
        {
            get
            {
                return listImageNumber.Count;
            }
        }

        public RectTransform TargetTrans
        {
            get
            {
                return m_kTargetTrans;
            }
        }

        public GameObject LayOutNode
        {
            get
            {
                return m_kLayoutObj;
            }
        }

        public RectTransform LayOutTrans
        {
            get
            {
                return m_kLayOutTrans;
            }
        }

        public TextRoot()
        {
            listImageNumber = new List<ImageComponent>();
            m_kTarget = new GameObject("ImageTextRoot");
            // Adding RectTransform replaces the default Transform, so the
            // GetComponent<RectTransform> on the root later succeeds.
            m_kTarget.AddComponent<RectTransform>();
            m_kLayoutObj = new GameObject("LayOut");
            m_kLayoutObj.transform.SetParentExt(m_kTarget.transform,false);
            // LayOut gets a RectTransform from this component, which requires one; without it, the
            // GetComponent for m_kLayOutTrans would find none.
            m_kLayout = m_kLayoutObj.AddComponent<HorizontalLayoutGroup>();
            m_kLayout.childForceExpandHeight = true;
            m_kLayout.childForceExpandWidth = true;
            m_kTargetTrans = m_kTarget.GetComponent<RectTransform>();
            m_kLayOutTrans = m_kLayoutObj.GetComponent<RectTransform>();
            // The same far-off point as TextObject uses, so idle rows sit out of the visible area.
            m_vec2StayPoint = new Vector2(10000,10000);
        }

        //Init Member@Param RectTransform PoolRoot
        public void InitData(object param = null)
        {
            // param should be the pool root RectTransform; any other type leaves m_kPoolRootTrans
            // null.
            m_kPoolRootTrans = param as RectTransform;
            m_kTargetTrans.SetParentExt(m_kPoolRootTrans,false);
            m_kTargetTrans.anchoredPosition = m_vec2StayPoint;
        }

        //Init for Use
        public void InitForUse(object param = null)
        {
            // param is ignored; only the position changes.
            m_kTargetTrans.anchoredPosition = Vector2.zero;
        }

        //Clear Data
        public void Clear()
        {
            m_kTargetTrans.anchoredPosition = m_vec2StayPoint;
            // Clears each image but keeps it in the list, so the row can be reused with the same
            // images.
            for (int i = 0, max = listImageNumber.Count; i < max;++i)
            {
                listImageNumber[i].Clear();
            }
        }

        //Recycle
        public void Recycle()
        {
            // The pool handoff comes first. Then the root goes back under the pool root, and each
            // image is recycled before the list is emptied, leaving ImageCount at 0 for the next
            // use.
            ImageText.RecycleTextRoot(this);
            m_kTargetTrans.SetParentExt(m_kPoolRootTrans,false);
            for (int i = 0, max = listImageNumber.Count; i < max; ++i)
            {
                listImageNumber[i].Recycle();
            }
            listImageNumber.Clear();
        }

        public void Destroy()
        {
        }
    }
}

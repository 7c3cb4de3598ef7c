/*
 * Each instance is one entry of a ComboList: it clones a template object, attaches the clone under
 * the template's parent, and shows a name in the clone's child named Text. A click on the clone
 * goes to every handler added through AddClickCallback, and each handler receives the item itself.
 * Begin-drag, drag and end-drag events are passed on to the owning list's ScrollRect while that
 * list has scrolling enabled. Moving an item to the front or back is handed to the owning list,
 * which keeps the ordering. Data is a free slot that callers fill and read themselves.
 */
using Engine;
using Engine.Utility;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace CommonUI
{
    /// <summary>
    /// 通用下拉列表的Item
    /// </summary>
    public class ComboListItem
    {
        #region 变量与属性

        /// <summary>
        /// 引用的ComboList
        /// </summary>
        private ComboList m_listRef = null;

        /// <summary>
        /// Item的Id，相当于下标
        /// </summary>
        private int m_iItemId = -1;

        /// <summary>
        /// 显示名称
        /// </summary>
        private Text m_txtName = null;

        /// <summary>
        /// Item的根目录
        /// </summary>
        private GameObject m_objRoot = null;

        /// <summary>
        /// Item的根节点
        /// </summary>
        private RectTransform m_rectRoot = null;

        /// <summary>
        /// Item的父节点
        /// </summary>
        private RectTransform m_rectParent = null;

        /// <summary>
        /// 自定义数据，可以根据业务进行拓展
        /// </summary>
        public object Data = null;

        /// <summary>
        /// 显示名称
        /// </summary>
        public string Name
        {
            // The name is kept nowhere else; the label's Text component is the only copy.
            get { return m_txtName.text; }
            set { m_txtName.text = value; }
        }

        /// <summary>
        /// 获取Item的根节点
        /// </summary>
        public GameObject ItemObj
        {
            get { return m_objRoot; }
        }

        /// <summary>
        /// 获取Item的RectTrans,以供重排使用
        /// </summary>
        public RectTransform ItemTrans
        {
            get { return m_rectRoot; }
        }

        /// <summary>
        /// 或者Item的Id
        /// </summary>
        public int Id
        {
            get { return m_iItemId; }
        }

        #endregion

        #region Enums & Delegates

        /// <summary>
        /// Signature of click handlers. The clicked item is passed in so one handler can serve many
        /// items.
        /// </summary>
        public delegate void ITEM_SELECTED_CALLBACK(ComboListItem item);

        #endregion

        #region 渲染

        /// <summary>
        /// 构建一个Item对象
        /// </summary>
        /// <param name="listRef">持有Item的ComboList</param>
        /// <param name="template">Item所使用的Root对象</param>
        /// <param name="itemId">Item的Id</param>
        /// <param name="name">Item显示的名称</param>
        public ComboListItem(ComboList listRef, GameObject template, int itemId, string name = "")
        {
            m_listRef = listRef;
            m_iItemId = itemId;

            // The clone goes under the template's own parent, so it becomes a sibling of the
            // template.
            m_rectParent = template.transform.parent as RectTransform;
            m_objRoot = GameObjectExt.Instantiate(template, false) as GameObject;
            m_rectRoot = m_objRoot.GetComponent<RectTransform>();

            m_rectRoot.SetParentExt(m_rectParent, false);

            // Transform.Find returns null when no child named Text exists, and GetComponent on
            // that null then throws. Name is assigned only after this lookup because its setter
            // writes to m_txtName.
            m_txtName = m_rectRoot.Find("Text").GetComponent<Text>();
            Name = name;

            m_objRoot.SetActiveExt(true);

            // Clicks go to the registered callbacks. The three drag events are forwarded to the
            // list's ScrollRect so that a drag starting on an item still scrolls the list.
            UGUIEventHandlerBase.AddListener(m_objRoot, UGUIExtend.UGUIEventType.POINTER_CLICK, OnSelectedItemClick);
            UGUIEventHandlerBase.AddListener(m_objRoot, UGUIExtend.UGUIEventType.BEGIN_DRAG, OnItemBeginDrag);
            UGUIEventHandlerBase.AddListener(m_objRoot, UGUIExtend.UGUIEventType.END_DRAG, OnItemEndDrag);
            UGUIEventHandlerBase.AddListener(m_objRoot, UGUIExtend.UGUIEventType.DRAG, OnItemDrag);
        }

        private void OnSelectedItemClick(GameObject target, BaseEventData evtDat)
        {
            // With no handler registered, a click does nothing.
            if (callback != null)
            {
                callback(this);
            }
        }
        #endregion

        #region API
        private ITEM_SELECTED_CALLBACK callback = null;

        public void AddClickCallback(ITEM_SELECTED_CALLBACK clickCallback)
        {
            // Handlers are combined, not replaced. Adding the same handler twice makes it run
            // twice per click.
            callback += clickCallback;
        }

        public void SetAsFirstItem()
        {
            // Reordering is handled by the owning list, which receives this item.
            m_listRef.SetAsFirstItem(this);
        }

        public void SetAsLastItem()
        {
            m_listRef.SetAsLastItem(this);
        }

        private void OnItemBeginDrag(GameObject target, BaseEventData evtData)
        {
            PointerEventData pointerEventData = evtData as PointerEventData;
            // When the list has scrolling disabled, the drag event is dropped here. The cast
            // supplies the pointer data that ScrollRect's drag methods take.
            if (m_listRef.EnableScrollRect)
            {
                m_listRef.ListScrollRect.OnBeginDrag(pointerEventData);
            }
        }

        private void OnItemEndDrag(GameObject target, BaseEventData evtData)
        {
            PointerEventData pointerEventData = evtData as PointerEventData;
            if (m_listRef.EnableScrollRect)
            {
                m_listRef.ListScrollRect.OnEndDrag(pointerEventData);
            }
        }

        private void OnItemDrag(GameObject target, BaseEventData evtData)
        {
            PointerEventData pointerEventData = evtData as PointerEventData;
            if (m_listRef.EnableScrollRect)
            {
                m_listRef.ListScrollRect.OnDrag(pointerEventData);
            }
        }

        #endregion

        #region Clear
        public void ClearClickCallback()
        {
            // Drops every handler added through AddClickCallback. The UGUI listeners attached in
            // the constructor stay in place.
            callback = null;
        }
        #endregion
    }
}

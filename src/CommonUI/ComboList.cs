/*
 * Runs a dropdown over a prefab hierarchy. Init locates the SelectedItem header with its Text and
 * optional BtnUp and BtnDown, then the ItemList scroll view with its Grid and hidden Template, and
 * makes header clicks toggle the list. Items live in a linked list, and the first item added
 * becomes the selection. Clicking any item records it, updates the header text, notifies
 * subscribers and hides the list. Showing and hiding slide the grid for 0.25 seconds on unscaled
 * time and swap the arrow buttons when each slide ends. Adding or removing items recomputes the
 * grid height, and Init has to run before any other member.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;
namespace CommonUI
{
    public class ComboList
    {
        public delegate void ON_ITEM_SELECTED(ComboListItem item);
    
        private int m_iCurrentSelectedId;

        /// <summary>
        /// Set only in the tween completion callbacks, so a header click during a slide acts on the
        /// previous state.
        /// </summary>
        private bool m_bListIsShowing;
        private bool m_bEnbaleScrollRect = true;

        private Text m_txtCurrentSelectedName;

        private GameObject m_objRoot;
        private RectTransform m_rectRoot;

        private GameObject m_objSelectedItem;
        private GameObject m_objItemList;
        private RectTransform m_rectSelectedItem;
        private RectTransform m_rectItemList;
        private GameObject m_objListGrid;
        private GameObject m_objListItemTemplate;
        private RectTransform m_rectListGrid;
        private ScrollRect m_kListScrollRect;
        private GridLayoutGroup m_kGridLayoutGroup;

        private LinkedList<ComboListItem> m_listItem;

        /// <summary>
        /// The grid's resting local position while the list is shown; UpdateGrid refreshes it, and
        /// both slides measure their offsets from it.
        /// </summary>
        private Vector3 m_vec3OriginListLocalPos;

        private float m_fTweeningTime = 0.25f;

        private ON_ITEM_SELECTED selectedCallback;
        private ComboListItem.ITEM_SELECTED_CALLBACK itemSelectedCallback;

        public ComboListItem CurrentSelectedItem;
        private COMBO_TYPE m_ComboType = COMBO_TYPE.TWEEN_DOWN;
        private RectTransform m_rectBtnUp;
        private RectTransform m_rectBtnDown;

        public object Data;
        /// <summary>
        /// Every child looked up here except BtnUp and BtnDown is dereferenced unchecked, so root
        /// must contain SelectedItem/Text, ItemList and ItemList/Grid/Template.
        /// </summary>
        public void Init(GameObject root,COMBO_TYPE type = COMBO_TYPE.TWEEN_DOWN)
        {
            m_ComboType = type;
            m_objRoot = root;
            m_rectRoot = m_objRoot.GetComponent<RectTransform>();
            m_rectSelectedItem = m_rectRoot.Find("SelectedItem") as RectTransform;

            m_txtCurrentSelectedName = m_rectSelectedItem.Find("Text").GetComponent<Text>();
            
            m_objSelectedItem = m_rectSelectedItem.gameObject;
            m_rectBtnUp = m_rectSelectedItem.Find("BtnUp") as RectTransform;
            m_rectBtnDown = m_rectSelectedItem.Find("BtnDown") as RectTransform;
            if (m_rectBtnUp != null)
                UtilsExtends.SetActiveExt(m_rectBtnUp.gameObject, false);
            m_rectItemList = m_rectRoot.Find("ItemList") as RectTransform;
            m_objItemList = m_rectItemList.gameObject;
            m_kListScrollRect = m_rectItemList.GetComponent<ScrollRect>();

            m_rectListGrid = m_rectItemList.Find("Grid") as RectTransform;
            m_objListGrid = m_rectListGrid.gameObject;
            m_kGridLayoutGroup = m_rectListGrid.GetComponent<GridLayoutGroup>();
            m_vec3OriginListLocalPos = m_rectListGrid.localPosition;

            m_objListItemTemplate = m_rectListGrid.Find("Template").gameObject;
            UtilsExtends.SetActiveExt(m_objListItemTemplate, false);
            m_listItem = new LinkedList<ComboListItem>();

            UtilsExtends.SetActiveExt(m_objItemList, false);

            UGUIEventHandlerBase.AddListener(m_objSelectedItem, UGUIExtend.UGUIEventType.UGUI_OnClick, OnSelectedItemClick);

            // One shared handler, created once and handed to every item in AddItem.
            itemSelectedCallback = delegate(ComboListItem item)
            {
                CurrentSelectedItem = item;
                m_txtCurrentSelectedName.text = item.Name;
                if (selectedCallback != null)
                    selectedCallback(item);
                HideList();
            };
        }


        /// <summary>
        /// Appends the item, then resizes the grid and the viewport; the first item added becomes
        /// the selection without invoking selectedCallback.
        /// </summary>
        public ComboListItem AddItem(ComboListItem listItem)
        {
            listItem.AddClickCallback(itemSelectedCallback);
            m_listItem.AddLast(listItem);
            UpdateGrid();
            UpdateMask();
            if (CurrentSelectedItem == null)
            {
                CurrentSelectedItem = listItem;
                m_txtCurrentSelectedName.text = listItem.Name;
            }
            return listItem;
        }

        public ComboListItem AddItem( string name)
        {
            // The id is the current item count, so items added only through this overload get ids
            // 0, 1, 2 in order.
            ComboListItem listItem = new ComboListItem(this, m_objListItemTemplate, m_listItem.Count, name);
            return AddItem(listItem);
        }

        public ComboListItem AddItem(int id, string name)
        {
            ComboListItem listItem = new ComboListItem(this, m_objListItemTemplate, id, name);
            return AddItem(listItem);
        }

        public void AddSelectedCallback(ON_ITEM_SELECTED callback)
        {
            // Callbacks accumulate with +=, and ClearAllListener drops them all at once.
            selectedCallback += callback;
        }

        public void ClearAllListener()
        {
            selectedCallback = null;
        }

        public bool EnableScrollRect
        {
            get { return m_bEnbaleScrollRect; }
            // The setter applies at once; ShowList reapplies the stored value after its slide,
            // while HideList disables scrolling regardless of it.
            set
            {
                m_kListScrollRect.enabled = value;
                m_bEnbaleScrollRect = value;
            }
        }



        public GameObject ItemTemplate {get { return m_objListItemTemplate; }}

        public LinkedList<ComboListItem> ItemList
        {
            get { return m_listItem; }
        }

        public ComboListItem GetItemById(int id)
        {
            // A linear scan from the front that returns the first item with a matching id, or null
            // when none matches.
            for (LinkedListNode<ComboListItem> i = m_listItem.First; i != null; i = i.Next )
            {
                if (i.Value.Id == id)
                    return i.Value;
            }

            return null;
        }

        public ScrollRect ListScrollRect
        {
            get { return m_kListScrollRect; }
        }

        public int Count
        {
            get { return m_listItem.Count; }
        }

        public ComboListItem GetFirstItem()
        {
            // On an empty list First is null, so this throws; GetLastItem behaves the same way
            // with Last.
            return m_listItem.First.Value;
        }

        public ComboListItem GetLastItem()
        {
            return m_listItem.Last.Value;
        }

        public GameObject ShowRegionObj
        {
            get { return m_objSelectedItem; }
        }

        public RectTransform ShowRegionTrans
        {
            get
            {
                return m_rectSelectedItem;
            }
        }


        /// <summary>
        /// Changes the selection and header text without notifying subscribers or hiding the list.
        /// </summary>
        public void SetCurrentComboItem(ComboListItem item)
        {
            LinkedListNode<ComboListItem> i = m_listItem.Find(item);
            if (m_listItem == null)
                return;
            CurrentSelectedItem = item;
            m_txtCurrentSelectedName.text = item.Name;
        }
        public void SetAsFirstItem(ComboListItem item)
        {
            // Remove(item) detaches the same node that Find returned, which is then relinked at
            // the front; moving its transform to the first sibling keeps the grid layout in the
            // same order.
            LinkedListNode<ComboListItem> i = m_listItem.Find(item);
            m_listItem.Remove(item);
            m_listItem.AddFirst(i);
            i.Value.ItemTrans.SetAsFirstSibling();
        }

        public void SetAsLastItem(ComboListItem item)
        {
            LinkedListNode<ComboListItem> i = m_listItem.Find(item);
            m_listItem.Remove(item);
            m_listItem.AddLast(i);
            i.Value.ItemTrans.SetAsLastSibling();
        }

        /// <summary>
        /// Destroys the last item's object but, unlike RemoveItem, leaves the grid height and
        /// viewport size as they were; RemoveLast throws on an empty list.
        /// </summary>
        public void RemoveLastItem()
        {
            LinkedListNode<ComboListItem> node = m_listItem.Last;
            m_listItem.RemoveLast();
            UnityEngine.Object.Destroy(node.Value.ItemObj);
            node.Value = null;
            node = null;
        }
        public void RemoveFirstItem()
        {
            LinkedListNode<ComboListItem> node = m_listItem.First;
            m_listItem.RemoveFirst();
            UnityEngine.Object.Destroy(node.Value.ItemObj);
            node.Value = null;
            node = null;
        }
        /// <summary>
        /// listItem has to be in the list, because the node returned by Find is dereferenced after
        /// the object has been destroyed.
        /// </summary>
        public void RemoveItem(ComboListItem listItem)
        {
            LinkedListNode<ComboListItem> node=m_listItem.Find(listItem);
            m_listItem.Remove(listItem);
            GameObjectExt.Destroy(listItem.ItemObj);
            node.Value = null;
            node = null;
            UpdateGrid();
            UpdateMask();
        }

        /// <summary>
        /// Only when scrolling is off is the viewport sized to the whole grid and placed below the
        /// header for TWEEN_DOWN, or above it otherwise; with a 40-high root the list sits at y
        /// -40.
        /// </summary>
        private void UpdateMask()
        {
            if (!EnableScrollRect)
            {
                m_rectItemList.sizeDelta = m_rectListGrid.sizeDelta;
                if (m_ComboType == COMBO_TYPE.TWEEN_DOWN)
                    m_rectItemList.anchoredPosition = new Vector2(0, -m_rectRoot.rect.height);
                else
                    m_rectItemList.anchoredPosition = new Vector2(0, m_rectListGrid.rect.height);
            }
            
        }

        private void UpdateGrid()
        {
            Vector2 itemSize = m_kGridLayoutGroup.cellSize;
            Vector2 spacing = m_kGridLayoutGroup.spacing;
            // Content height is (cell height + spacing) times the item count, but never less than
            // the viewport: cells of 40 with spacing 5 give 135 for three items, raised to 200 in
            // a 200-high viewport.
            float contentHeight = (itemSize.y + spacing.y) * m_listItem.Count;

            if (contentHeight < m_rectItemList.rect.height)
                contentHeight = m_rectItemList.rect.height;

            m_rectListGrid.sizeDelta = new Vector2(m_rectListGrid.rect.width, contentHeight);
            // Resets the grid to its anchor and records the resulting local position as the
            // resting point that the slides start from and return to.
            m_rectListGrid.anchoredPosition = Vector2.zero;
            m_vec3OriginListLocalPos = m_rectListGrid.localPosition;
        }
        
        public void ShowList()
        {
            
            // Starts one grid height above rest and slides down into place: with rest y 0 and grid
            // height 135, the slide starts at 135.
            m_rectListGrid.localPosition = new Vector3(m_vec3OriginListLocalPos.x, m_vec3OriginListLocalPos.y + m_rectListGrid.rect.height, m_vec3OriginListLocalPos.z);
            UtilsExtends.SetActiveExt(m_objItemList, true);
            TweenCallback tweenCb = ()=>
            {
                m_bListIsShowing = true;
                m_kListScrollRect.enabled = m_bEnbaleScrollRect;
                // A normalized value of 1 scrolls the list to its top.
                m_kListScrollRect.verticalNormalizedPosition = 1;
                if (m_rectBtnDown != null)
                    UtilsExtends.SetActiveExt(m_rectBtnDown.gameObject, false);
                if (m_rectBtnUp != null)
                    UtilsExtends.SetActiveExt(m_rectBtnUp.gameObject, true);
            };
            
            Tween tween = m_rectListGrid.DOLocalMoveY(m_vec3OriginListLocalPos.y, m_fTweeningTime).OnComplete(tweenCb);
            // SetUpdate(true) runs the tween on unscaled time, so it still animates while
            // Time.timeScale is 0.
            tween.SetUpdate(true);
        }

        public void HideList()
        {
            // Scrolling is turned off before the slide starts, so the list cannot be dragged while
            // it leaves.
            m_kListScrollRect.enabled = false;
            TweenCallback tweenCb = () =>
            {
                m_bListIsShowing = false;
                UtilsExtends.SetActiveExt(m_objItemList, false);
                if (m_rectBtnDown != null)
                    UtilsExtends.SetActiveExt(m_rectBtnDown.gameObject, true);
                if (m_rectBtnUp != null)
                    UtilsExtends.SetActiveExt(m_rectBtnUp.gameObject, false);
            };
            Tween tween = null;
            // TWEEN_DOWN slides the grid up by its height and the other type slides it down; the
            // list object is deactivated only when the slide ends.
            if (m_ComboType == COMBO_TYPE.TWEEN_DOWN)
                tween = m_rectListGrid.DOLocalMoveY(m_vec3OriginListLocalPos.y + m_rectListGrid.rect.height, m_fTweeningTime).OnComplete(tweenCb);
            else
                tween = m_rectListGrid.DOLocalMoveY(m_vec3OriginListLocalPos.y - m_rectListGrid.rect.height, m_fTweeningTime).OnComplete(tweenCb);
            tween.SetUpdate(true);
        }

        private void OnSelectedItemClick(GameObject target, UnityEngine.EventSystems.BaseEventData evtDat)
        {
            if (m_bListIsShowing)
                HideList();
            else
                ShowList();
        }
    }
}

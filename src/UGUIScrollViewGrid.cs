/*
 * Builds a grid of prefab copies inside a container RectTransform. Awake must run first because it
 * creates the item list. Then set the container and prefab, call AddItem to clone and parent
 * copies, and call ArrangeItems to place them all. By default items fill rows and the container
 * height is resized to fit. With m_Vertical set, items fill columns and the container size is left
 * alone.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

[System.Serializable]
public class UGUIScrollViewGrid : MonoBehaviour {

    /************************************************************************************/
    // Field
    /************************************************************************************/
    public GameObject m_TargetContainer;
    public GameObject m_Prefab;
    public bool       m_Horizontal  = true;
    public bool       m_Vertical    = false;
    public float      m_VerticalGap = 10;
    public float      m_HorizontalGap = 10;
    public int        m_RowNum      = 1;
    public int        m_ColNum      = 1;
    /// <summary>
    /// Items in creation order; an item's index decides its grid slot and its name suffix.
    /// </summary>
    private IList<GameObject> m_ItemList;

    private Vector2 m_CurrentInsertPositon;
	
    /************************************************************************************/
    // Api
    /************************************************************************************/
    void Awake()
    {
        m_ItemList = new List<GameObject>();
        m_CurrentInsertPositon = new Vector2(m_VerticalGap, m_HorizontalGap);
    }
    // 设置目标
    public void SetTargetContainer(GameObject gameObj)
    {
        m_TargetContainer = gameObj;
        // m_Horizontal is checked first and stretches the container along its parent's top edge,
        // while vertical stretches it along the left edge. With neither flag set, the anchors are
        // left unchanged.
        RectTransform rectTransform = m_TargetContainer.GetComponent < RectTransform >();
        if (m_Horizontal)
        {
            rectTransform.anchorMin = new Vector2(0, 1);
            rectTransform.anchorMax = new Vector2(1, 1);
        }
        else if(m_Vertical)
        {
            rectTransform.anchorMin = new Vector2(0, 0);
            rectTransform.anchorMax = new Vector2(0, 1);
        }
    }


    // 设置模版
    public void SetPrefab(GameObject gameObj)
    {
        m_Prefab = gameObj;
    }

    public void AddItem(int itemNum = 1)
    {
        // The prefab itself is anchored and pivoted at its top-left before cloning, so every copy
        // inherits that and later anchoredPosition values are measured from the container's
        // top-left. An itemNum of zero or less adds nothing.
        RectTransform rectTransform = m_Prefab.GetComponent < RectTransform >();
        rectTransform.anchorMin = new Vector2(0, 1);
        rectTransform.anchorMax = new Vector2(0, 1);
        rectTransform.pivot     = new Vector2(0, 1);
        for (int i = 0; i < itemNum; ++i)
        {
            GameObject target = GameObjectExt.Instantiate(m_Prefab, false) as GameObject;
            //初始化变换
            target.GetComponent<RectTransform>().SetParentExt(m_TargetContainer.GetComponent<RectTransform>(), false);
            m_ItemList.Add(target);
        }
    }

    public void ArrangeItems()
    {
        float gridWidth;
        float gapX;
        RectTransform containerRect     = m_TargetContainer.GetComponent < RectTransform > ();
        float containerWidth = containerRect.rect.width;
        float containerHeight           = containerRect.rect.height;
        RectTransform itemRectTransform = m_Prefab.GetComponent < RectTransform > ();
        float itemWidth                 = itemRectTransform.rect.width;
        float itemHeight                = itemRectTransform.rect.height;
        // m_ColNum and m_RowNum must be positive: the per-item integer division below throws on
        // zero as soon as any item exists.
        int itemCount = m_ItemList.Count;
        int posX = 0;
        int posY = 0;

        int i = 0;
        float horizontalNum = 0;
        if (m_Vertical)
        {
            // In vertical mode each cell is a slice of the container height, one per row, and gapX
            // is the offset that centres the item inside it.
            gridWidth = containerHeight / m_RowNum;
            gapX = (gridWidth - itemHeight) / 2;
        }
        else
        {
            // Cell width is the container width split into m_ColNum columns, and gapX centres the
            // item in its cell. Example: 600 wide, 3 columns and items 150 wide give cells of 200
            // and gapX 25.
            gridWidth = containerWidth / m_ColNum;
            gapX = (gridWidth - itemWidth) / 2;
            // Height grows by one item plus gap per row: 5 items of height 90 with gap 10 in one
            // column give 500.
            containerRect.sizeDelta = new Vector2(0, Mathf.CeilToInt(itemCount / (float)m_ColNum) * (m_HorizontalGap + itemHeight));
            containerRect.anchoredPosition = new Vector2(0, -containerRect.rect.height / 2);
        }
        for (; i < itemCount; ++i)
        {
            // Names are rewritten on every call as the prefab name plus the index, so they follow
            // list order.
            m_ItemList[i].name = m_Prefab.name + i.ToString();
            RectTransform itemRect = m_ItemList[i].GetComponent < RectTransform > ();
            if (m_Vertical)
            {
                // Column-major order: with 2 rows, item 3 lands in column 1, row 1. x steps by
                // item width plus m_VerticalGap, and y steps by the row cell. These values go to
                // localPosition, not anchoredPosition.
                horizontalNum = i / (float)m_RowNum;
                posX = Mathf.FloorToInt(i / m_RowNum);
                posY = i % m_RowNum;
                Vector2 currentInsertPos = new Vector2((posX * (m_VerticalGap + itemRect.rect.width) + m_VerticalGap), (posY * gridWidth + gapX));
                itemRect.localPosition = new Vector3(currentInsertPos.x, currentInsertPos.y, 0);
                
            }
            else
            {
                horizontalNum = i / (float)m_ColNum;
                // Row-major order: in the 600-wide, 3-column example, item 4 is row 1, column 1,
                // so x = 200 + 25 = 225. y steps down by item height plus m_HorizontalGap, giving
                // -110 for height 90 and gap 10.
                posX = Mathf.FloorToInt(i / m_ColNum);
                posY = i % m_ColNum;
                
                Vector2 currentInsertPos = new Vector2((posY * gridWidth + gapX), -(posX * (m_HorizontalGap + itemRect.rect.height) + m_HorizontalGap));
                itemRect.anchoredPosition = currentInsertPos;
            }
        }
    }

    public GameObject GetItemByIndex(int index)
    {
        return m_ItemList[index];
    }

    public int GetListLength()
    {
        return m_ItemList.Count;
    }
}

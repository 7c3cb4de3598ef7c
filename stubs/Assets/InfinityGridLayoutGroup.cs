// Stand-in for the InfinityGridLayoutGroup script (outside asset): its child cells are reused for the first items; no scrolling.
using System.Collections.Generic;
using UnityEngine;

public class InfinityGridLayoutGroup : MonoBehaviour
{
    public delegate void UpdateChildrenCallbackDelegate(int index, int i, Transform trans);

    public UpdateChildrenCallbackDelegate updateChildrenCallback = null;

    private List<RectTransform> m_listChildren;

    public List<RectTransform> Children
    {
        get
        {
            if (m_listChildren == null)
            {
                m_listChildren = new List<RectTransform>();
                for (int i = 0; i < transform.childCount; i++)
                {
                    m_listChildren.Add(transform.GetChild(i) as RectTransform);
                }
            }
            return m_listChildren;
        }
    }

    private int m_SetAtFrame = -1;

    /// <summary>
    /// As the asset does, the cells are filled one frame after the amount is set (Update): each cell i shows
    /// item i; cells past the amount are still handed to the callback, which hides them.
    /// </summary>
    public void SetAmount(int count)
    {
        m_SetAtFrame = Time.frameCount;
    }

    void Update()
    {
        if (m_SetAtFrame < 0 || m_SetAtFrame == Time.frameCount) return;
        m_SetAtFrame = -1;
        for (int i = 0; i < Children.Count; i++)
        {
            if (updateChildrenCallback != null)
            {
                updateChildrenCallback(i, i, Children[i]);
            }
        }
    }
}

// Stand-in for the bl_MiniMapItem script (UGUI MiniMap asset, outside asset): one marker on the minimap, with its target, icon and colour.
using UnityEngine;
using UnityEngine.UI;

public class bl_MiniMapItem : MonoBehaviour
{
    public Transform Target;
    public bl_IconItem iconItem;
    public Color IconColor = Color.white;

    public void SetColor(Color color)
    {
        IconColor = color;
        Image img = iconItem != null ? iconItem.GetComponent<Image>() : null;
        if (img != null)
        {
            img.color = color;
        }
    }

    /// <summary>
    /// Puts the icon on top of the others a little later, after the markers added this frame.
    /// </summary>
    public void DelayReOrder()
    {
        Invoke("ReOrder", 0.1f);
    }

    void ReOrder()
    {
        if (iconItem != null)
        {
            iconItem.transform.SetAsLastSibling();
        }
    }
}

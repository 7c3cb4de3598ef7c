// Stand-in for the bl_IconItem script (UGUI MiniMap asset, outside asset): a marker's icon with its red low-hp mask and highlight flags.
using UnityEngine;

public class bl_IconItem : MonoBehaviour
{
    public bool RedMask { get; private set; }
    public bool Highlighted { get; private set; }

    public void ShowRedMask(bool show)
    {
        RedMask = show;
    }

    /// <summary>
    /// The highlight lasts two seconds.
    /// </summary>
    public void ShowHighlight()
    {
        Highlighted = true;
        CancelInvoke("HideHighlight");
        Invoke("HideHighlight", 2f);
    }

    void HideHighlight()
    {
        Highlighted = false;
    }
}

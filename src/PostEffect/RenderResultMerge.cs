using UnityEngine;

namespace PostEffect
{
    /// <summary>
    /// Blends the off-screen layer's image (OffScreenRenderingMgr) over the main camera's while enabled.
    /// </summary>
    public class RenderResultMerge : MonoBehaviour
    {
    }
}

using System.Collections.Generic;
using UnityEngine;
using ImageTextComponent;

/// <summary>
/// Picture numbers (damage numbers): a TextRoot from UGUIHUDManager's pools holding one
/// ImageComponent per sprite name. Roots and images are reused; roots in use are found by their
/// GameObject.
/// </summary>
public static class ImageText
{
    private static IzObjectPool<TextRoot> s_kRootPool;
    private static RectTransform s_kPoolRoot;
    private static Stack<ImageComponent> s_kImagePool = new Stack<ImageComponent>();
    private static Dictionary<GameObject, TextRoot> s_dictObjectMap = new Dictionary<GameObject, TextRoot>();
    private static int s_iMaxPooledImages;

    internal static RectTransform PoolRoot
    {
        get { return s_kPoolRoot; }
    }

    /// <summary>
    /// Called once the HUD canvas is loaded; at most maxPooledImages idle digit images are kept.
    /// </summary>
    public static void InitImageText(int maxPooledImages)
    {
        s_iMaxPooledImages = maxPooledImages;
        s_kPoolRoot = UGUIHUDManager.GetInstance().hudRootRectTrans;
        s_kRootPool = new IzObjectPool<TextRoot>(0, s_kPoolRoot);
    }

    internal static GameObject Show(List<string> spriteNames)
    {
        TextRoot kTR = UGUIHUDManager.GetInstance().GetTextRoot(s_kRootPool, spriteNames.Count);
        kTR.InitForUse();
        for (int i = 0; i < spriteNames.Count; i++)
        {
            ImageComponent kImage = s_kImagePool.Count > 0 ? s_kImagePool.Pop() : new ImageComponent();
            kImage.Show(kTR.LayOutTrans, spriteNames[i]);
            kTR.listImageNumber.Add(kImage);
        }
        s_dictObjectMap[kTR.Target] = kTR;
        return kTR.Target;
    }

    /// <summary>
    /// From TextRoot.Recycle: a root in use goes back to UGUIHUDManager's pools (once).
    /// </summary>
    public static void RecycleTextRoot(TextRoot kTR)
    {
        if (kTR != null && s_dictObjectMap.Remove(kTR.Target))
        {
            UGUIHUDManager.GetInstance().RecycleTextRoot(kTR);
        }
    }

    public static void Recycle(GameObject target)
    {
        TextRoot kTR;
        if (target != null && s_dictObjectMap.TryGetValue(target, out kTR))
        {
            kTR.Recycle();
        }
    }

    internal static void RecycleImage(ImageComponent kImage)
    {
        if (s_kImagePool.Count < s_iMaxPooledImages)
        {
            s_kImagePool.Push(kImage);
        }
        else
        {
            kImage.Destroy();
        }
    }

    public static void ClearAllObjectMap()
    {
        s_dictObjectMap.Clear();
    }
}

/*
 * Combines layer indices into one bit mask and names a few layer indices.
 */
using UnityEngine;

public class MASK_LAYER
{
    /// <summary>
    /// flag-组合图层
    /// </summary>
    public static int GetMaskLayers(params int[] args)
    {
        // Example: GetMaskLayers(9, 10) gives 512 | 1024 = 1536. Duplicate indices add nothing,
        // and no arguments give 0.
        int iMaskLayer = 0;
        for( int i = 0; i < args.Length; ++i )
        {
            int val = (1 << args[i]);
            iMaskLayer |= val;
        }
        return iMaskLayer;
    }

    public static readonly int LAYER_MASK_HUD = 10;           // 玩家头像，伤害 等等
    public static readonly int LAYER_MASK_UNIT = 9;           // 动态物体
    public static readonly int LAYER_MASK_2D = 16;           // 2D场景
    public static readonly int LAYER_NGUI = 20;             // NGUI
    public static readonly int LAYER_AVATAR = 12;           // 普通玩家
}

/*
 * Each layer id is looked up by name once, when the class is first used, and kept in a static
 * readonly field. The values are layer indices for GameObject.layer. A culling or raycast mask
 * needs 1 shifted left by the index.
 */
using UnityEngine;

/// <summary>
/// The ids of the layers the game puts objects on and cameras cull by.
/// </summary>
public static class LayerName
{
    /// <summary>
    /// NameToLayer returns -1 for a name not defined in the project's layer settings, so a missing
    /// layer shows up as -1 here.
    /// </summary>
    public static readonly int iDefaultLayer = LayerMask.NameToLayer("Default");
    public static readonly int iUILayer = LayerMask.NameToLayer("UI");
    public static readonly int iModelLayer = LayerMask.NameToLayer("ModelLayer");
    public static readonly int iSceneLayer = LayerMask.NameToLayer("SceneLayer");
    public static readonly int iFrontObject = LayerMask.NameToLayer("FrontObject");
    public static readonly int iOffScreenRenderingLayer = LayerMask.NameToLayer("OffScreenRenderingLayer");
    public static readonly int iNPCLayer = LayerMask.NameToLayer("NPCLayer");
    public static readonly int iShadowProjectorLayer = LayerMask.NameToLayer("ShadowProjectorLayer");
    public static readonly int iWallLayer = LayerMask.NameToLayer("WallLayer");
    public static readonly int iHinderLayer = LayerMask.NameToLayer("HinderLayer");
    public static readonly int iEffectLayer = LayerMask.NameToLayer("EffectLayer");
    public static readonly int iGroundLayer = LayerMask.NameToLayer("GroundLayer");
}

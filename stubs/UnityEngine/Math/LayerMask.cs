// Stand-in for Unity's LayerMask (UnityEngine): layer bit mask and the project's layer name table.
using System;

namespace UnityEngine;

public struct LayerMask
{
    int m_Mask;

    public int value { get => m_Mask; set => m_Mask = value; }

    public static implicit operator int(LayerMask mask) => mask.m_Mask;
    public static implicit operator LayerMask(int intVal) => new LayerMask { m_Mask = intVal };

    /// <summary>Layer names by index: Unity's built-in ones (0-5) and the game's own from 8 up.</summary>
    static readonly string[] names =
    {
        "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "",
        "ModelLayer", "SceneLayer", "FrontObject", "OffScreenRenderingLayer", "NPCLayer", "ShadowProjectorLayer",
        "WallLayer", "HinderLayer", "EffectLayer", "GroundLayer",
        "", "", "", "", "", "", "", "", "", "", "", "", "", ""
    };

    /// <summary>The layer index of the name, -1 when no layer has that name.</summary>
    public static int NameToLayer(string layerName) => string.IsNullOrEmpty(layerName) ? -1 : Array.IndexOf(names, layerName);

    public static string LayerToName(int layer) => layer >= 0 && layer < names.Length ? names[layer] : "";

    public static int GetMask(params string[] layerNames)
    {
        int mask = 0;
        foreach (string n in layerNames)
        {
            int l = NameToLayer(n);
            if (l != -1) mask |= 1 << l;
        }
        return mask;
    }
}

using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shader lookup, each name found once, and the model shaders entities switch between.
/// </summary>
public static class Shaders
{
    private static Dictionary<string, Shader> ms_kShaders = new Dictionary<string, Shader>();

    public static Shader Find(string name)
    {
        Shader shader;
        if (!ms_kShaders.TryGetValue(name, out shader) || shader == null)
        {
            shader = Shader.Find(name);
            ms_kShaders[name] = shader;
        }
        return shader;
    }

    public static Shader ModelShader
    {
        get { return Find("Custom/XDiffSpecRim_SpecRimPerPixel"); }
    }

    /// <summary>
    /// Dissolve with a rim, driven by _DissPower.
    /// </summary>
    public static Shader ModelAlphaShader
    {
        get { return Find("JQT4/Dissolve/Dissolve_RimSim"); }
    }

    public static Shader ModelDisappearShader
    {
        get { return Find("JQT4/Dissolve/Dissolve_Transparent"); }
    }

    public static Shader ShineOnHit
    {
        get { return Find("Custom/ShineOnHit"); }
    }

    public static Shader ToonTransparent
    {
        get { return Find("Toon/Transparent"); }
    }
}

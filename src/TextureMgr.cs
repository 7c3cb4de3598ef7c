using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Textures the shader presets use, by name. The art is a blank placeholder texture of that name,
/// made once and kept.
/// </summary>
public class TextureMgr : Singleton<TextureMgr>
{
    private Dictionary<string, Texture> m_kTextures = new Dictionary<string, Texture>();

    public Texture GetTextureByName(string name)
    {
        Texture texture;
        if (!m_kTextures.TryGetValue(name, out texture) || texture == null)
        {
            texture = new Texture();
            texture.name = name;
            m_kTextures[name] = texture;
        }
        return texture;
    }
}

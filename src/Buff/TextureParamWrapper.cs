using UnityEngine;

namespace Buff
{
    /// <summary>
    /// A material texture with its tiling and offset.
    /// </summary>
    public struct TextureParamWrapper
    {
        public Texture Tex;
        public Vector2 TexScale;
        public Vector2 TexOffset;
    }
}

// Stand-in for Unity's textures and sprites (UnityEngine): sizes and settings kept, no pixels.
namespace UnityEngine;

public enum FilterMode { Point = 0, Bilinear = 1, Trilinear = 2 }

public enum RenderTextureFormat { ARGB32 = 0, Depth = 1, Default = 7 }

public enum RenderTextureReadWrite { Default = 0, Linear = 1, sRGB = 2 }

public class Texture : Object
{
    int w, h;
    public virtual int width { get => w; set => w = value; }
    public virtual int height { get => h; set => h = value; }
    public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
}

public sealed class Texture2D : Texture
{
    internal Texture2D() { }   // the empty asset a bundle gives (sizes through "fields": width, height)
    public Texture2D(int width, int height) { this.width = width; this.height = height; }
}

public struct RenderBuffer
{
    internal RenderTexture owner;
    internal bool depth;
}

public sealed class RenderTexture : Texture
{
    public RenderTexture(int width, int height, int depth) : this(width, height, depth, RenderTextureFormat.Default) { }

    public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
    {
        this.width = width; this.height = height; depthBits = depth; this.format = format;
    }

    internal int depthBits;
    internal RenderTextureFormat format;
    internal bool created;

    public static RenderTexture active { get; set; }
    public int antiAliasing { get; set; } = 1;
    public RenderBuffer colorBuffer => new RenderBuffer { owner = this };
    public RenderBuffer depthBuffer => new RenderBuffer { owner = this, depth = true };

    /// <summary>
    /// Only a flag is set and success always reported, whereas Unity allocates the texture on the
    /// GPU and can fail.
    /// </summary>
    public bool Create() { created = true; return true; }
    public void Release() { created = false; }
}

public sealed class Sprite : Object
{
    internal Sprite() { }   // the empty asset a bundle gives
    public Texture2D texture { get; internal set; }
    public Rect rect { get; internal set; }

    public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture, rect = rect };
}

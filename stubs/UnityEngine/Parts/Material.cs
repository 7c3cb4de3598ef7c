// Stand-in for Unity's Material and Shader (UnityEngine): named shaders and kept material properties, no GPU.
using System.Collections.Generic;

namespace UnityEngine;

public sealed class Shader : Object
{
    static readonly Dictionary<string, Shader> found = new Dictionary<string, Shader>();
    static readonly Dictionary<string, object> globals = new Dictionary<string, object>();

    Shader(string shaderName) { name = shaderName; }

    // Every shader is "found": one Shader object per name, so the same name gives the same shader.
    public static Shader Find(string name)
    {
        name ??= "";
        // Because a shader is made for any name, Find never gives null in this stub, unlike Unity,
        // which returns null when no shader has that name.
        if (!found.TryGetValue(name, out var s)) found[name] = s = new Shader(name);
        return s;
    }

    public static void SetGlobalFloat(string name, float value) => globals[name] = value;
    public static void SetGlobalVector(string name, Vector4 value) => globals[name] = value;
    public static void SetGlobalMatrix(string name, Matrix4x4 value) => globals[name] = value;
    public static void SetGlobalTexture(string name, Texture value) => globals[name] = value;
}

public class Material : Object
{
    readonly Dictionary<string, float> floats = new Dictionary<string, float>();
    readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
    readonly Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();
    readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
    readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
    readonly Dictionary<string, Vector2> scales = new Dictionary<string, Vector2>();
    internal Renderer instanceOf;   // the renderer this material was made for by Renderer.material

    internal Material() { name = ""; }   // the empty asset a bundle gives
    public Material(Shader shader) { this.shader = shader; name = ""; }

    public Material(Material source)
    {
        shader = source.shader;
        name = source.name;
        foreach (var kv in source.floats) floats[kv.Key] = kv.Value;
        foreach (var kv in source.colors) colors[kv.Key] = kv.Value;
        foreach (var kv in source.vectors) vectors[kv.Key] = kv.Value;
        foreach (var kv in source.textures) textures[kv.Key] = kv.Value;
        foreach (var kv in source.offsets) offsets[kv.Key] = kv.Value;
        foreach (var kv in source.scales) scales[kv.Key] = kv.Value;
    }

    // Shader source text: the shader is the one named in `Shader "name"`.
    public Material(string contents)
    {
        string shaderName = "";
        int i = contents == null ? -1 : contents.IndexOf('"');
        if (i >= 0)
        {
            int j = contents.IndexOf('"', i + 1);
            if (j > i) shaderName = contents.Substring(i + 1, j - i - 1);
        }
        shader = Shader.Find(shaderName);
        name = "";
    }

    public Shader shader { get; set; }

    public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
    public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
    public Vector2 mainTextureOffset { get => GetTextureOffset("_MainTex"); set => SetTextureOffset("_MainTex", value); }
    public Vector2 mainTextureScale { get => GetTextureScale("_MainTex"); set => SetTextureScale("_MainTex", value); }

    public void SetFloat(string name, float value) => floats[name] = value;
    public float GetFloat(string name) => floats.TryGetValue(name, out var v) ? v : 0f;
    public void SetColor(string name, Color value) => colors[name] = value;
    public Color GetColor(string name) => colors.TryGetValue(name, out var v) ? v : new Color(0f, 0f, 0f, 0f);
    public void SetVector(string name, Vector4 value) => vectors[name] = value;
    public Vector4 GetVector(string name) => vectors.TryGetValue(name, out var v) ? v : new Vector4(0f, 0f, 0f, 0f);
    public void SetTexture(string name, Texture value) => textures[name] = value;
    public Texture GetTexture(string name) => textures.TryGetValue(name, out var v) ? v : null;
    public void SetTextureOffset(string name, Vector2 value) => offsets[name] = value;
    public Vector2 GetTextureOffset(string name) => offsets.TryGetValue(name, out var v) ? v : new Vector2(0f, 0f);
    public void SetTextureScale(string name, Vector2 value) => scales[name] = value;
    public Vector2 GetTextureScale(string name) => scales.TryGetValue(name, out var v) ? v : new Vector2(1f, 1f);
}

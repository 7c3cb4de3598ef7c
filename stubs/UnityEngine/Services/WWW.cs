// Stand-in for Unity's WWW (UnityEngine): reads local files ("file://..." or a plain path) at once; network URLs fail with an error.
using System;
using System.IO;

namespace UnityEngine;

public class WWW : CustomYieldInstruction, IDisposable
{
    byte[] data;
    AssetBundle bundle;
    bool bundleRead;

    public WWW(string url)
    {
        this.url = url;
        string path = LocalPath(url);
        if (path == null) error = "Cannot connect to destination host (the stand-in reads local files only): " + url;
        else if (!File.Exists(path)) error = "Couldn't open file " + path;
        else
        {
            try { data = File.ReadAllBytes(path); }
            catch (Exception e) { error = "Couldn't read file " + path + ": " + e.Message; }
        }
    }

    // "file://", "file:///abs" and plain paths name local files (relative ones from the current directory); other schemes give null.
    internal static string LocalPath(string url)
    {
        if (string.IsNullOrEmpty(url)) return null;
        string p = url;
        if (p.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
        {
            p = Uri.UnescapeDataString(p.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? p.Substring(7) : p.Substring(5));
            if (p.StartsWith("//")) p = "/" + p.TrimStart('/');
        }
        else if (p.Contains("://")) return null;
        return Path.GetFullPath(p);
    }

    public string url { get; }
    public bool isDone => true;
    public float progress => 1f;
    public string error { get; }
    public byte[] bytes => data ?? Array.Empty<byte>();
    public string text => TextAsset.Decode(bytes);
    public override bool keepWaiting => !isDone;

    public AssetBundle assetBundle
    {
        get
        {
            if (!bundleRead && data != null)
            {
                bundleRead = true;
                bundle = AssetBundle.FromBytes(data, LocalPath(url));
            }
            return bundle;
        }
    }

    public void Dispose() => data = null;
}

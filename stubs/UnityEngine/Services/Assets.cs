// Stand-in for Unity's TextAsset, AssetBundle and AssetBundleManifest (UnityEngine): bundles are files in the plain bundle format (see PlainBundle).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine;

public class TextAsset : Object
{
    readonly byte[] data;

    internal TextAsset(byte[] data) { this.data = data ?? Array.Empty<byte>(); }

    public byte[] bytes => data;
    public string text => Decode(data);
    public override string ToString() => text;

    internal static string Decode(byte[] b) =>
        b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? Encoding.UTF8.GetString(b, 3, b.Length - 3) : Encoding.UTF8.GetString(b);
}

public class AssetBundleManifest : Object { }

public class AssetBundle : Object
{
    readonly List<KeyValuePair<string, Object>> assets;   // (asset name, object) in file order
    bool unloaded;

    internal AssetBundle(string name, List<KeyValuePair<string, Object>> assets) { this.name = name; this.assets = assets; }

    // Reads a plain-format bundle; null (with an error logged) if the data isn't one.
    internal static AssetBundle FromBytes(byte[] data, string source)
    {
        var assets = PlainBundle.Read(data, source);
        return assets == null ? null : new AssetBundle(Path.GetFileName(source), assets);
    }

    public static AssetBundle LoadFromFile(string path)
    {
        if (!File.Exists(path)) { Debug.LogError("Unable to open archive file: " + path); return null; }
        return FromBytes(File.ReadAllBytes(path), path);
    }

    public Object mainAsset => unloaded || assets.Count == 0 ? null : assets[0].Value;

    public Object[] LoadAllAssets()
    {
        if (unloaded) return Array.Empty<Object>();
        var all = new Object[assets.Count];
        for (int i = 0; i < all.Length; i++) all[i] = assets[i].Value;
        return all;
    }

    public Object LoadAsset(string name) => LoadAsset(name, typeof(Object));
    public T LoadAsset<T>(string name) where T : Object => LoadAsset(name, typeof(T)) as T;

    // Matches the asset name ignoring case, also by a path's file name without extension; a Component type on a prefab gives that component.
    public Object LoadAsset(string name, Type type)
    {
        if (unloaded || name == null) return null;
        string shortName = Path.GetFileNameWithoutExtension(name);
        foreach (var a in assets)
        {
            if (!string.Equals(a.Key, name, StringComparison.OrdinalIgnoreCase) && !string.Equals(a.Key, shortName, StringComparison.OrdinalIgnoreCase)) continue;
            if (type == null || type.IsInstanceOfType(a.Value)) return a.Value;
            if (a.Value is GameObject go && typeof(Component).IsAssignableFrom(type) && go.GetComponent(type) is Component c) return c;
        }
        return null;
    }

    public string[] GetAllAssetNames()
    {
        var names = new string[unloaded ? 0 : assets.Count];
        for (int i = 0; i < names.Length; i++) names[i] = assets[i].Key.ToLowerInvariant();
        return names;
    }

    // true also destroys the objects the bundle made (its prefabs, text assets...).
    public void Unload(bool unloadAllLoadedObjects)
    {
        if (unloaded) return;
        unloaded = true;
        if (unloadAllLoadedObjects)
            foreach (var a in assets) if (a.Value != null) DestroyImmediate(a.Value, true);
        assets.Clear();
    }
}

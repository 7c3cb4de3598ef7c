// Stand-in for Unity's GameObject (UnityEngine): component list, activation with life cycle, Find/FindWithTag, no rendering.
using System;
using System.Collections.Generic;

namespace UnityEngine;

public sealed class GameObject : Object
{
    internal readonly List<Component> components = new();
    internal Transform tr;
    internal bool activeFlag = true;
    internal readonly bool assetFlag;

    public GameObject() : this("New Game Object") { }
    public GameObject(string name) : this(name, false) { }
    public GameObject(string name, params Type[] components) : this(name, false)
    {
        foreach (var t in components) AddComponent(t);
    }
    internal GameObject(string name, bool asset)
    {
        assetFlag = asset;
        this.name = name;
        tr = new Transform { go = this };
        components.Add(tr);
        EngineLoop.roots.Add(this);
    }

    public Transform transform => tr;
    public GameObject gameObject => this;
    /// <summary>
    /// Any int is stored as the layer in this stub, while Unity rejects values outside 0 to 31 with
    /// an error.
    /// </summary>
    public int layer { get; set; }
    /// <summary>
    /// Any string is accepted as a tag here, while Unity reports an error when the tag is not
    /// defined in its tag list.
    /// </summary>
    public string tag { get; set; } = "Untagged";
    public bool CompareTag(string tag) => this.tag == tag;

    /// <summary>True when this object belongs to an asset hierarchy (a prefab held by a bundle): no life cycle, not found.</summary>
    internal bool IsAsset
    {
        get
        {
            for (var t = tr; t != null; t = t.parentT) if (t.go.assetFlag) return true;
            return false;
        }
    }
    internal bool LiveInScene => !destroyed && activeInHierarchy && !IsAsset;

    public bool activeSelf => activeFlag;
    public bool activeInHierarchy
    {
        get
        {
            for (var t = tr; t != null; t = t.parentT) if (!t.go.activeFlag) return false;
            return true;
        }
    }
    public void SetActive(bool value)
    {
        if (activeFlag == value) return;
        activeFlag = value;
        RefreshSubtree();
    }

    /// <summary>Brings every behaviour of this hierarchy in line with its activation (Awake, OnEnable, OnDisable).</summary>
    internal void RefreshSubtree()
    {
        if (EngineLoop.suppressLifecycle > 0) return;
        foreach (var c in components.ToArray()) c.RefreshState();
        foreach (var ch in tr.children.ToArray()) if (ReferenceEquals(ch.parentT, tr)) ch.go.RefreshSubtree();
    }

    // ---- components ----
    public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
    public Component AddComponent(Type componentType)
    {
        if (componentType == typeof(Transform)) return null;
        if (componentType == typeof(RectTransform))
        {
            if (tr is RectTransform rt) return rt;
            return ReplaceTransform(new RectTransform());
        }
        var c = (Component)Activator.CreateInstance(componentType, true);
        c.go = this;
        components.Add(c);
        if (EngineLoop.suppressLifecycle == 0)
        {
            c.EngineOnAdd();
            c.RefreshState();
        }
        return c;
    }

    Transform ReplaceTransform(Transform n)
    {
        var old = tr;
        n.go = this;
        n.parentT = old.parentT;
        n.CopyLocalFrom(old);
        if (n.parentT != null) n.parentT.children[n.parentT.children.IndexOf(old)] = n;
        n.children.AddRange(old.children);
        foreach (var ch in n.children) ch.parentT = n;
        old.children.Clear();
        old.destroyed = true;
        components[0] = n;
        tr = n;
        return n;
    }

    public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
    public Component GetComponent(Type type)
    {
        foreach (var c in components) if (type.IsInstanceOfType(c)) return c;
        return null;
    }
    public Component GetComponent(string type)
    {
        foreach (var c in components) if (c.GetType().Name == type || c.GetType().FullName == type) return c;
        return null;
    }

    public T GetComponentInChildren<T>()
    {
        var list = new List<T>();
        Collect(typeof(T), false, list, true);
        return list.Count > 0 ? list[0] : default;
    }
    public T GetComponentInParent<T>()
    {
        for (var t = tr; t != null; t = t.parentT)
        {
            if (!t.go.activeInHierarchy) continue;
            var c = t.go.GetComponent(typeof(T));
            if (c != null) return (T)(object)c;
        }
        return default;
    }
    public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
    public T[] GetComponentsInChildren<T>(bool includeInactive)
    {
        var list = new List<T>();
        GetComponentsInChildren(includeInactive, list);
        return list.ToArray();
    }
    public void GetComponentsInChildren<T>(bool includeInactive, List<T> result)
    {
        result.Clear();
        Collect(typeof(T), includeInactive, result, false);
    }
    public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
    {
        var list = new List<Component>();
        Collect(type, includeInactive, list, false);
        return list.ToArray();
    }

    void Collect<T>(Type type, bool includeInactive, List<T> result, bool firstOnly)
    {
        if (!includeInactive && !activeInHierarchy) return;
        CollectRec(type, includeInactive, result, firstOnly);
    }
    bool CollectRec<T>(Type type, bool includeInactive, List<T> result, bool firstOnly)
    {
        if (!includeInactive && !activeFlag) return false;
        foreach (var c in components)
            if (type.IsInstanceOfType(c))
            {
                result.Add((T)(object)c);
                if (firstOnly) return true;
            }
        foreach (var ch in tr.children)
            if (ch.go.CollectRec(type, includeInactive, result, firstOnly)) return true;
        return false;
    }

    // ---- scene queries ----
    public static GameObject Find(string name)
    {
        if (name == null) return null;
        if (name.Contains('/'))
        {
            bool rooted = name.StartsWith("/");
            string p = name.TrimStart('/');
            int i = p.IndexOf('/');
            string first = i < 0 ? p : p.Substring(0, i), rest = i < 0 ? "" : p.Substring(i + 1);
            foreach (var go in EngineLoop.ActiveSceneObjects())
            {
                if (go.name != first || (rooted && go.tr.parentT != null)) continue;
                var t = rest.Length == 0 ? go.tr : go.tr.Find(rest);
                if (t != null && t.go.activeInHierarchy) return t.go;
            }
            return null;
        }
        foreach (var go in EngineLoop.ActiveSceneObjects()) if (go.name == name) return go;
        return null;
    }
    /// <summary>
    /// A tag that is not defined simply gives null in this stub, unlike Unity, which throws.
    /// </summary>
    public static GameObject FindWithTag(string tag)
    {
        foreach (var go in EngineLoop.ActiveSceneObjects()) if (go.tag == tag) return go;
        return null;
    }

    public static GameObject CreatePrimitive(PrimitiveType type)
    {
        var go = new GameObject(type.ToString());
        go.AddComponent<MeshFilter>();
        go.AddComponent<MeshRenderer>();
        go.AddComponent<BoxCollider>();
        return go;
    }
}

/// <summary>
/// Only Cube is defined here; Unity's PrimitiveType also has Sphere, Capsule, Cylinder, Plane and
/// Quad.
/// </summary>
public enum PrimitiveType { Cube = 3 }

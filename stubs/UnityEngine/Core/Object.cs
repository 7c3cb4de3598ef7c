// Stand-in for Unity's Object (UnityEngine): names, instance ids, the destroyed-object == null rule, Destroy/Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    static int nextId;
    int id = ++nextId;
    string objName = "";
    internal bool destroyed;

    public Object() { }

    public string name { get => GetName(); set => SetName(value); }
    internal virtual string GetName() => objName;
    internal virtual void SetName(string value) => objName = value;
    public HideFlags hideFlags { get; set; }
    public int GetInstanceID() => id;

    internal static bool Alive(Object o) => (object)o != null && !o.destroyed;

    public static bool operator ==(Object a, Object b)
    {
        bool an = !Alive(a), bn = !Alive(b);
        if (an || bn) return an && bn;
        return ReferenceEquals(a, b);
    }
    public static bool operator !=(Object a, Object b) => !(a == b);
    public static implicit operator bool(Object o) => Alive(o);
    public override bool Equals(object other) => other is Object o ? this == o : other == null && destroyed;
    public override int GetHashCode() => id;
    public override string ToString() => name + " (" + GetType().FullName + ")";

    // ---- Destroy ----
    public static void Destroy(Object obj) => Destroy(obj, 0f);
    public static void Destroy(Object obj, float t)
    {
        if (Alive(obj)) EngineLoop.ScheduleDestroy(obj, Time.time + Math.Max(0f, t));
    }
    public static void DestroyImmediate(Object obj) => EngineLoop.DestroyNow(obj);
    /// <summary>
    /// allowDestroyingAssets is ignored, so this is the same call as the one-argument form, while
    /// Unity refuses to destroy an asset unless it is true.
    /// </summary>
    public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) => EngineLoop.DestroyNow(obj);
    /// <summary>
    /// DontDestroyOnLoad does nothing in this stub, while Unity moves the object's root into a
    /// scene that is kept when a new scene loads.
    /// </summary>
    public static void DontDestroyOnLoad(Object target) { }

    public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
    public static Object FindObjectOfType(Type type)
    {
        foreach (var go in EngineLoop.ActiveSceneObjects())
            foreach (var c in go.components)
                if (type.IsInstanceOfType(c)) return c;
        return null;
    }

    // ---- Instantiate ----
    public static Object Instantiate(Object original) => Clone(original, null, false, false, default, default);
    public static Object Instantiate(Object original, Transform parent) => Clone(original, parent, false, false, default, default);
    public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace) =>
        Clone(original, parent, instantiateInWorldSpace, false, default, default);
    public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) =>
        Clone(original, null, false, true, position, rotation);
    public static T Instantiate<T>(T original) where T : Object => (T)Instantiate((Object)original);
    public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Instantiate((Object)original, parent);
    public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object =>
        (T)Instantiate((Object)original, parent, worldPositionStays);
    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
        (T)Instantiate((Object)original, position, rotation);

    static Object Clone(Object original, Transform parent, bool worldStays, bool setPose, Vector3 pos, Quaternion rot)
    {
        if (!Alive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
        GameObject src = original as GameObject ?? (original as Component)?.gameObject;
        if (src == null)
        {
            // An object that is neither a GameObject nor a component is copied shallowly, so its
            // reference-type fields, lists included, stay shared with the original; Unity copies
            // its serialized data instead.
            var copy = (Object)original.MemberwiseClone();
            copy.id = ++nextId;
            copy.objName = original.objName + "(Clone)";
            return copy;
        }
        var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
        GameObject root;
        EngineLoop.suppressLifecycle++;
        try
        {
            root = CopyStructure(src, null, map);
            foreach (var kv in map)
                if (kv.Key is Component sc && sc is not Transform) CopyFields(sc, (Component)kv.Value, map);
            root.name = src.name + "(Clone)";
            Transform st = src.transform, rt = root.transform;
            if ((parent != null && worldStays) || (parent == null && st.parentT != null)) { rt.position = st.position; rt.rotation = st.rotation; }
            if (parent != null) rt.SetParent(parent, worldStays);
            if (setPose) { rt.position = pos; rt.rotation = rot; }
        }
        finally { EngineLoop.suppressLifecycle--; }
        foreach (var v in map.Values) if (v is Component c && c is not Transform) c.EngineOnAdd();
        root.RefreshSubtree();
        return original is GameObject ? root : map[original];
    }

    static GameObject CopyStructure(GameObject src, Transform parent, Dictionary<Object, Object> map)
    {
        var dst = new GameObject(src.name);
        if (src.transform is RectTransform) dst.AddComponent(typeof(RectTransform));
        dst.layer = src.layer; dst.tag = src.tag; dst.activeFlag = src.activeFlag;
        dst.transform.CopyLocalFrom(src.transform);
        map[src] = dst; map[src.transform] = dst.transform;
        if (parent != null) dst.transform.SetParent(parent, false);
        foreach (var c in src.components.ToArray())
            if (c is not Transform) map[c] = dst.AddComponent(c.GetType());
        foreach (var ch in src.transform.children.ToArray()) CopyStructure(ch.gameObject, dst.transform, map);
        return dst;
    }

    static readonly Dictionary<Type, FieldInfo[]> fieldCache = new();
    static FieldInfo[] CopyableFields(Type type)
    {
        if (fieldCache.TryGetValue(type, out var fs)) return fs;
        var list = new List<FieldInfo>();
        for (var t = type; t != null && !IsCoreType(t); t = t.BaseType)
            foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                if (!f.IsInitOnly && !typeof(Delegate).IsAssignableFrom(f.FieldType)) list.Add(f);
        return fieldCache[type] = list.ToArray();
    }
    static bool IsCoreType(Type t) => t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) ||
        t == typeof(MonoBehaviour) || t == typeof(Transform) || t == typeof(RectTransform);

    static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
    {
        if (src is Behaviour sb) ((Behaviour)dst).enabledFlag = sb.enabledFlag;
        foreach (var f in CopyableFields(src.GetType())) f.SetValue(dst, CopyValue(f.GetValue(src), f.FieldType, map));
    }

    static object CopyValue(object v, Type declared, Dictionary<Object, Object> map)
    {
        if (v == null || v is string || v.GetType().IsValueType) return v;
        if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
        var vt = v.GetType();
        if (v is Array a)
        {
            var na = Array.CreateInstance(vt.GetElementType(), a.Length);
            for (int i = 0; i < a.Length; i++) na.SetValue(Remap(a.GetValue(i), map), i);
            return na;
        }
        if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
        {
            var nl = (IList)Activator.CreateInstance(vt);
            foreach (var e in (IList)v) nl.Add(Remap(e, map));
            return nl;
        }
        if (v is Events.UnityEventBase ev) return ev.CopyPersistent(e => Remap(e, map));
        // A nested object of a class from this assembly comes back as a fresh default instance,
        // and one from any other assembly stays shared with the original; Unity copies
        // serializable classes field by field.
        if (vt.Assembly == typeof(Object).Assembly && vt.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes) != null)
            return Activator.CreateInstance(vt, true);
        return v;
    }
    static object Remap(object e, Dictionary<Object, Object> map) => e is Object o && map.TryGetValue(o, out var m) ? m : e;
}

public class ScriptableObject : Object { }

public enum HideFlags { None = 0, DontSave = 52, HideAndDontSave = 61 }

// Stand-in reader for asset bundles in the stand-in's plain bundle format (UTF-8 JSON): builds prefabs as asset GameObjects, TextAssets and typed objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.Json;

namespace UnityEngine;

internal static class PlainBundle
{
    const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
    static readonly Dictionary<string, Type> typeCache = new Dictionary<string, Type>();
    static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true, PropertyNameCaseInsensitive = true };

    // The assets in file order (the first is the bundle's mainAsset), or null if the data is not a plain bundle.
    internal static List<KeyValuePair<string, Object>> Read(byte[] data, string source)
    {
        // Bundles that Unity's build pipeline writes are binary archives, not JSON. Given one, the
        // parse below fails, and Read logs "Not a plain bundle" and returns null, where Unity
        // would load it.
        var span = new ReadOnlyMemory<byte>(data);
        if (data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF) span = span.Slice(3);
        JsonDocument doc;
        try { doc = JsonDocument.Parse(span, new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip }); }
        catch (Exception e) { Debug.LogError("Not a plain bundle: " + source + ": " + e.Message); return null; }
        using (doc)
        {
            if (doc.RootElement.ValueKind != JsonValueKind.Object || !doc.RootElement.TryGetProperty("assets", out var list) || list.ValueKind != JsonValueKind.Array)
            {
                Debug.LogError("Not a plain bundle (no \"assets\" array): " + source);
                return null;
            }
            var result = new List<KeyValuePair<string, Object>>();
            foreach (var a in list.EnumerateArray())
            {
                string name = Str(a, "name") ?? "";
                try
                {
                    var obj = ReadAsset(a, name, source);
                    if (obj != null) result.Add(new KeyValuePair<string, Object>(name, obj));
                }
                catch (Exception e) { Debug.LogError(source + ": asset '" + name + "': " + e); }
            }
            return result;
        }
    }

    static Object ReadAsset(JsonElement a, string name, string source)
    {
        if (a.TryGetProperty("prefab", out var node))
        {
            var built = new List<KeyValuePair<Component, JsonElement>>();
            var root = BuildNode(node, null, name, built, source);
            foreach (var b in built) SetMembers(b.Key, b.Value, root, source, "type");
            return root;
        }
        Object obj;
        if (a.TryGetProperty("text", out var text)) obj = new TextAsset(Encoding.UTF8.GetBytes(text.GetString() ?? ""));
        else if (a.TryGetProperty("base64", out var b64)) obj = new TextAsset(Convert.FromBase64String(b64.GetString() ?? ""));
        else if (a.TryGetProperty("type", out var typeName))
        {
            Type type = FindType(typeName.GetString());
            if (type == null || !typeof(Object).IsAssignableFrom(type) || typeof(Component).IsAssignableFrom(type) || type == typeof(GameObject) || type.IsAbstract)
            {
                Debug.LogError(source + ": asset '" + name + "': unknown or unusable asset type " + typeName.GetString());
                return null;
            }
            obj = (Object)Create(type);
            if (a.TryGetProperty("fields", out var fields)) SetMembers(obj, fields, null, source, null);
        }
        else { Debug.LogError(source + ": asset '" + name + "' has none of prefab, text, base64, type"); return null; }
        obj.name = name;
        return obj;
    }

    static GameObject BuildNode(JsonElement node, GameObject parent, string defaultName, List<KeyValuePair<Component, JsonElement>> built, string source)
    {
        var go = new GameObject(Str(node, "name") ?? defaultName, true);
        if (node.TryGetProperty("rect", out var rect) && rect.ValueKind == JsonValueKind.True) go.AddComponent<RectTransform>();
        if (parent != null) go.transform.SetParent(parent.transform, false);
        Transform t = go.transform;
        if (Floats(node, "pos") is float[] p) t.localPosition = V3(p);
        if (Floats(node, "euler") is float[] e) t.localEulerAngles = V3(e);
        if (Floats(node, "scale") is float[] s) t.localScale = V3(s);
        if (t is RectTransform rt)
        {
            if (Floats(node, "anchorMin") is float[] amin) rt.anchorMin = V2(amin);
            if (Floats(node, "anchorMax") is float[] amax) rt.anchorMax = V2(amax);
            if (Floats(node, "pivot") is float[] pv) rt.pivot = V2(pv);
            if (Floats(node, "sizeDelta") is float[] sd) rt.sizeDelta = V2(sd);
            if (Floats(node, "anchoredPosition") is float[] ap) rt.anchoredPosition = V2(ap);
        }
        if (node.TryGetProperty("layer", out var layer) && layer.ValueKind == JsonValueKind.Number) go.layer = layer.GetInt32();
        if (Str(node, "tag") is string tag) go.tag = tag;
        if (node.TryGetProperty("components", out var comps) && comps.ValueKind == JsonValueKind.Array)
            foreach (var c in comps.EnumerateArray())
            {
                string typeName = Str(c, "type");
                Type type = FindType(typeName);
                if (type == null || !typeof(Component).IsAssignableFrom(type))
                {
                    Debug.LogError(source + ": node '" + go.name + "': unknown component type " + typeName);
                    continue;
                }
                try
                {
                    Component comp = type.IsInstanceOfType(go.transform) ? go.transform : go.AddComponent(type);
                    if (comp != null) built.Add(new KeyValuePair<Component, JsonElement>(comp, c));
                }
                catch (Exception ex) { Debug.LogError(source + ": node '" + go.name + "': can't add " + typeName + ": " + ex.Message); }
            }
        if (node.TryGetProperty("children", out var children) && children.ValueKind == JsonValueKind.Array)
            foreach (var child in children.EnumerateArray()) BuildNode(child, go, "GameObject", built, source);
        if (node.TryGetProperty("active", out var active) && active.ValueKind == JsonValueKind.False) go.SetActive(false);
        return go;
    }

    // Sets each key of obj (except skip) on the field or settable property of that name, searched up the class chain.
    static void SetMembers(object target, JsonElement obj, GameObject root, string source, string skip)
    {
        if (obj.ValueKind != JsonValueKind.Object) return;
        foreach (var prop in obj.EnumerateObject())
        {
            if (prop.Name == skip) continue;
            try
            {
                if (!SetMember(target, prop.Name, prop.Value, root, source))
                    Debug.LogError(source + ": " + target.GetType().FullName + " has no field or settable property '" + prop.Name + "'");
            }
            catch (Exception e)
            {
                Debug.LogError(source + ": can't set " + target.GetType().FullName + "." + prop.Name + ": " + (e.InnerException ?? e).Message);
            }
        }
    }

    static bool SetMember(object target, string name, JsonElement value, GameObject root, string source)
    {
        for (Type t = target.GetType(); t != null && t != typeof(object); t = t.BaseType)
        {
            FieldInfo f = t.GetField(name, Members);
            if (f != null && !f.IsLiteral) { f.SetValue(target, ToValue(value, f.FieldType, root, source)); return true; }
            PropertyInfo p = null;
            foreach (var candidate in t.GetProperties(Members))
                if (candidate.Name == name && candidate.SetMethod != null && candidate.GetIndexParameters().Length == 0) p = candidate;
            if (p != null) { p.SetValue(target, ToValue(value, p.PropertyType, root, source)); return true; }
        }
        return false;
    }

    // A JSON value as an object of the given type; { "ref": "a/b" } is the GameObject (or its component of that type) at that path in the prefab.
    static object ToValue(JsonElement v, Type type, GameObject root, string source)
    {
        if (v.ValueKind == JsonValueKind.Object && v.TryGetProperty("ref", out var r) && r.ValueKind == JsonValueKind.String)
            return Ref(r.GetString(), type, root, source);
        if (v.ValueKind == JsonValueKind.Null) return type.IsValueType ? Activator.CreateInstance(type) : null;
        if (typeof(Events.UnityEventBase).IsAssignableFrom(type) && v.ValueKind == JsonValueKind.Array) return Listeners(v, type, root, source);
        type = Nullable.GetUnderlyingType(type) ?? type;
        if (type == typeof(string)) return v.ValueKind == JsonValueKind.String ? v.GetString() : v.GetRawText();
        // In a Unity prefab a material field refers to a shared material asset. Here each string
        // makes a new Material from the shader of that name, so two fields naming one shader hold
        // different objects.
        if (type == typeof(Material) && v.ValueKind == JsonValueKind.String) return new Material(Shader.Find(v.GetString()));   // a material by its shader's name
        if (type.IsEnum) return v.ValueKind == JsonValueKind.String ? Enum.Parse(type, v.GetString(), true) : Enum.ToObject(type, v.GetInt64());
        if (type.IsPrimitive || type == typeof(decimal))
        {
            object raw = v.ValueKind switch
            {
                JsonValueKind.True => true,
                JsonValueKind.False => false,
                JsonValueKind.String => v.GetString(),
                _ => v.GetDouble(),
            };
            return Convert.ChangeType(raw, type, CultureInfo.InvariantCulture);
        }
        if (v.ValueKind == JsonValueKind.Array)
        {
            var items = new List<JsonElement>(v.EnumerateArray());
            if (type.IsArray)
            {
                Type et = type.GetElementType();
                var arr = Array.CreateInstance(et, items.Count);
                for (int i = 0; i < items.Count; i++) arr.SetValue(ToValue(items[i], et, root, source), i);
                return arr;
            }
            if (type.IsGenericType && typeof(IList).IsAssignableFrom(type) && type.GetGenericArguments().Length == 1)
            {
                var list = (IList)Activator.CreateInstance(type);
                Type et = type.GetGenericArguments()[0];
                foreach (var item in items) list.Add(ToValue(item, et, root, source));
                return list;
            }
            if (type.IsValueType)   // Vector2/3/4, Color, Color32, Quaternion, Rect...: the constructor taking that many numbers
                foreach (var ctor in type.GetConstructors())
                {
                    var ps = ctor.GetParameters();
                    if (ps.Length != items.Count || !Array.TrueForAll(ps, x => x.ParameterType.IsPrimitive)) continue;
                    var args = new object[ps.Length];
                    for (int i = 0; i < ps.Length; i++) args[i] = ToValue(items[i], ps[i].ParameterType, root, source);
                    return ctor.Invoke(args);
                }
        }
        if (v.ValueKind == JsonValueKind.Object && !typeof(Object).IsAssignableFrom(type) && !typeof(IDictionary).IsAssignableFrom(type)
            && !type.IsAbstract && !type.IsInterface && (type.IsValueType || type.GetConstructor(Members & ~BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null) != null))
        {
            object o = Activator.CreateInstance(type, true);
            SetMembers(o, v, root, source, null);
            return o;
        }
        return JsonSerializer.Deserialize(v.GetRawText(), type, options);
    }

    // An event's persistent listeners, as a prefab holds them: [{ "target": "a/b", "method": "M", "arg": value }]. The target is
    // the first of the object at that path and its components with a public method M taking the arg (none: no parameter, or the event's own).
    static object Listeners(JsonElement v, Type type, GameObject root, string source)
    {
        // Unity stores each persistent call with its target object and argument type. Here the
        // target is the first of the GameObject and its components, in that order, that has a
        // public method of that name with the wanted parameter count, so an overload is picked by
        // its count alone.
        var ev = (Events.UnityEventBase)Activator.CreateInstance(type, true);
        foreach (var call in v.EnumerateArray())
        {
            string method = Str(call, "method");
            bool hasArg = call.TryGetProperty("arg", out var arg);
            if (Ref(Str(call, "target") ?? "", typeof(GameObject), root, source) is not GameObject go) continue;
            var targets = new List<Object> { go };
            targets.AddRange(go.components);
            MethodInfo found = null;
            Object target = null;
            for (int n = hasArg ? 1 : 0; n <= 1 && found == null; n++)
                foreach (var t in targets)
                {
                    found = Array.Find(t.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public), m => m.Name == method && m.GetParameters().Length == n);
                    if (found != null) { target = t; break; }
                }
            if (found == null) { Debug.LogError(source + ": no public method " + method + " on \"" + Str(call, "target") + "\" for a listener"); continue; }
            ev.AddPersistentCall(target, found, hasArg ? new[] { ToValue(arg, found.GetParameters()[0].ParameterType, root, source) } : null);
        }
        return ev;
    }

    static object Ref(string path, Type type, GameObject root, string source)
    {
        if (root == null) { Debug.LogError(source + ": a ref (\"" + path + "\") is only allowed inside a prefab"); return null; }
        Transform t = string.IsNullOrEmpty(path) ? root.transform : root.transform.Find(path);
        if (t == null) { Debug.LogError(source + ": ref \"" + path + "\" names no object under " + root.name); return null; }
        GameObject go = t.gameObject;
        if (type.IsAssignableFrom(typeof(GameObject))) return go;
        if (typeof(Component).IsAssignableFrom(type) || type.IsInterface)
        {
            Component c = go.GetComponent(type);
            if (c == null) Debug.LogError(source + ": ref \"" + path + "\" has no " + type.FullName);
            return c;
        }
        Debug.LogError(source + ": ref \"" + path + "\" can't fill a member of type " + type.FullName);
        return null;
    }

    static object Create(Type type)
    {
        try { return Activator.CreateInstance(type, true); }
        catch (MissingMethodException)
        {
            ConstructorInfo best = null;
            foreach (var c in type.GetConstructors(Members & ~BindingFlags.DeclaredOnly))
                if (best == null || c.GetParameters().Length < best.GetParameters().Length) best = c;
            var ps = best.GetParameters();
            var args = new object[ps.Length];
            for (int i = 0; i < ps.Length; i++) args[i] = ps[i].ParameterType.IsValueType ? Activator.CreateInstance(ps[i].ParameterType) : null;
            return best.Invoke(args);
        }
    }

    // A type by full name from any loaded assembly.
    internal static Type FindType(string fullName)
    {
        // Unity links a component to its script through a serialized script reference, not a type
        // name. Here a type is found by full name across the loaded assemblies, with a second pass
        // after loading every assembly they reference. Found types are cached; misses are not, so
        // an unknown name repeats both passes each time.
        if (string.IsNullOrEmpty(fullName)) return null;
        lock (typeCache)
        {
            if (typeCache.TryGetValue(fullName, out Type cached)) return cached;
            for (int pass = 0; pass < 2; pass++)
            {
                foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
                {
                    Type t = asm.GetType(fullName, false);
                    if (t != null) { typeCache[fullName] = t; return t; }
                }
                // Not found: load the assemblies the loaded ones reference (a game's plug-ins load lazily), then look again.
                foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
                    foreach (var name in asm.GetReferencedAssemblies())
                        try { System.Reflection.Assembly.Load(name); } catch (Exception) { }
            }
            return null;
        }
    }

    static string Str(JsonElement e, string key) =>
        e.ValueKind == JsonValueKind.Object && e.TryGetProperty(key, out var v) && v.ValueKind == JsonValueKind.String ? v.GetString() : null;

    static float[] Floats(JsonElement e, string key)
    {
        if (!e.TryGetProperty(key, out var v) || v.ValueKind != JsonValueKind.Array) return null;
        var list = new List<float>();
        foreach (var x in v.EnumerateArray()) list.Add(x.GetSingle());
        return list.ToArray();
    }

    static float At(float[] a, int i) => i < a.Length ? a[i] : 0f;
    static Vector3 V3(float[] a) => new Vector3(At(a, 0), At(a, 1), At(a, 2));
    static Vector2 V2(float[] a) => new Vector2(At(a, 0), At(a, 1));
}

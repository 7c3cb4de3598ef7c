// Stand-in for tolua#'s ToLua and TypeChecker (LuaInterface): moving C# values to and from the Lua stack.
using System;
using System.Collections;
using KeraLua;
using UnityEngine;
using KLua = KeraLua.Lua;

namespace LuaInterface;

public static class ToLua
{
    static KLua Lua(IntPtr L) => KLua.FromIntPtr(L);
    static bool IsNil(KLua l, int pos) => l.Type(pos) <= LuaType.Nil;

    public static void CheckArgsCount(IntPtr L, int count)
    {
        int n = Lua(L).GetTop();
        if (n != count) throw new LuaException($"no overload for method takes '{n}' arguments");
    }

    public static object ToObject(IntPtr L, int pos) => LuaState.Get(L).UserObject(Lua(L), pos);

    public static object CheckObject(IntPtr L, int pos, Type type)
    {
        var l = Lua(L);
        if (IsNil(l, pos))
        {
            if (type.IsValueType && Nullable.GetUnderlyingType(type) == null) throw LuaDLL.ArgError(l, pos, type.Name);
            return null;
        }
        if (l.Type(pos) == LuaType.UserData)
        {
            object o = LuaState.Get(L).UserObject(l, pos);
            if (o == null || type.IsInstanceOfType(o)) return o;
        }
        throw LuaDLL.ArgError(l, pos, type.Name);
    }

    // As CheckObject; a destroyed UnityEngine.Object reads as null.
    public static UnityEngine.Object CheckUnityObject(IntPtr L, int pos, Type type)
    {
        var o = CheckObject(L, pos, type) as UnityEngine.Object;
        return o == null ? null : o;
    }

    // Any Lua value as C#: nil null, numbers double, strings, booleans, tables LuaTable, functions LuaFunction, userdata its object.
    public static object ToVarObject(IntPtr L, int pos)
    {
        var l = Lua(L);
        switch (l.Type(pos))
        {
            case LuaType.Boolean: return l.ToBoolean(pos);
            case LuaType.Number: return l.ToNumber(pos);
            case LuaType.String: return LuaDLL.ToUtf8(l, pos);
            // Every table comes back as a LuaTable here; tolua#'s ToVarObject turns a table that
            // carries its Vector3, Color or other value-type metatable into that struct.
            case LuaType.Table: return LuaState.Get(L).GetRef(l, pos, false);
            case LuaType.Function: return LuaState.Get(L).GetRef(l, pos, true);
            case LuaType.UserData: return LuaState.Get(L).UserObject(l, pos);
            case LuaType.LightUserData: return l.ToUserData(pos);
            default: return null;
        }
    }

    public static string CheckString(IntPtr L, int pos)
    {
        var l = Lua(L);
        if (IsNil(l, pos)) return null;
        string s = LuaDLL.ToUtf8(l, pos);
        if (s == null) throw LuaDLL.ArgError(l, pos, "string");
        return s;
    }

    public static string ToString(IntPtr L, int pos)
    {
        var l = Lua(L);
        return l.Type(pos) == LuaType.UserData ? LuaState.Get(L).UserObject(l, pos)?.ToString() : LuaDLL.ToUtf8(l, pos);
    }

    public static T[] CheckNumberArray<T>(IntPtr L, int pos)
    {
        bool whole = typeof(T) != typeof(float) && typeof(T) != typeof(double) && typeof(T) != typeof(decimal);
        return CheckArray<T>(L, pos, (l, i) =>
        {
            double? d = l.ToNumberX(-1);
            if (d == null) throw new LuaException($"bad argument #{pos} (number expected in array, got {l.TypeName(-1)} at {i})");
            return (T)Convert.ChangeType(whole ? Math.Truncate(d.Value) : d.Value, typeof(T));
        });
    }

    public static T[] CheckObjectArray<T>(IntPtr L, int pos) => CheckArray<T>(L, pos, (l, i) =>
    {
        if (IsNil(l, -1)) return default;
        if (LuaState.Get(L).UserObject(l, -1) is T t) return t;
        throw new LuaException($"bad argument #{pos} ({typeof(T).Name} expected in array, got {LuaDLL.GotName(l, -1)} at {i})");
    });

    public static string[] CheckStringArray(IntPtr L, int pos) => CheckArray<string>(L, pos, (l, i) => LuaDLL.ToUtf8(l, -1));

    // A Lua table (1..#t, each element converted with the value on top) or a pushed T[].
    static T[] CheckArray<T>(IntPtr L, int pos, Func<KLua, int, T> element)
    {
        var l = Lua(L);
        if (IsNil(l, pos)) return null;
        pos = l.AbsIndex(pos);
        if (l.Type(pos) == LuaType.Table)
        {
            var arr = new T[l.RawLen(pos)];
            for (int i = 0; i < arr.Length; i++)
            {
                l.RawGetInteger(pos, i + 1);
                try { arr[i] = element(l, i + 1); } finally { l.Pop(1); }
            }
            return arr;
        }
        if (LuaState.Get(L).UserObject(l, pos) is T[] a) return a;
        throw LuaDLL.ArgError(l, pos, typeof(T).Name + "[]");
    }

    public static byte[] CheckByteBuffer(IntPtr L, int pos)
    {
        var l = Lua(L);
        switch (l.Type(pos))
        {
            case LuaType.None: case LuaType.Nil: return null;
            case LuaType.String: return l.ToBuffer(pos, false);
            case LuaType.UserData:
                object o = LuaState.Get(L).UserObject(l, pos);
                if (o is byte[] b) return b;
                if (o is LuaByteBuffer bb) return bb.buffer;
                break;
        }
        throw LuaDLL.ArgError(l, pos, "string");
    }

    public static LuaTable CheckLuaTable(IntPtr L, int pos)
    {
        var l = Lua(L);
        if (IsNil(l, pos)) return null;
        if (l.Type(pos) != LuaType.Table) throw LuaDLL.ArgError(l, pos, "table");
        return (LuaTable)LuaState.Get(L).GetRef(l, pos, false);
    }

    public static LuaFunction CheckLuaFunction(IntPtr L, int pos)
    {
        var l = Lua(L);
        if (IsNil(l, pos)) return null;
        if (l.Type(pos) != LuaType.Function) throw LuaDLL.ArgError(l, pos, "function");
        return (LuaFunction)LuaState.Get(L).GetRef(l, pos, true);
    }

    public static LuaFunction ToLuaFunction(IntPtr L, int pos)
    {
        var l = Lua(L);
        return l.Type(pos) == LuaType.Function ? (LuaFunction)LuaState.Get(L).GetRef(l, pos, true) : null;
    }

    // tolua's Vector3 is a table {x, y, z} (also read as {1, 2, 3}); a pushed boxed Vector3 works too; anything else is zero.
    public static Vector3 ToVector3(IntPtr L, int pos)
    {
        var l = Lua(L);
        pos = l.AbsIndex(pos);
        if (l.Type(pos) == LuaType.Table) return new Vector3(Field(l, pos, "x", 1, 0), Field(l, pos, "y", 2, 0), Field(l, pos, "z", 3, 0));
        return LuaState.Get(L).UserObject(l, pos) is Vector3 v ? v : new Vector3(0, 0, 0);
    }

    // tolua's Color is a table {r, g, b, a} (a defaults to 1); a pushed boxed Color works too.
    public static Color ToColor(IntPtr L, int pos)
    {
        var l = Lua(L);
        pos = l.AbsIndex(pos);
        if (l.Type(pos) == LuaType.Table)
            return new Color(Field(l, pos, "r", 1, 0), Field(l, pos, "g", 2, 0), Field(l, pos, "b", 3, 0), Field(l, pos, "a", 4, 1));
        return LuaState.Get(L).UserObject(l, pos) is Color c ? c : new Color(0, 0, 0, 0);
    }

    static float Field(KLua l, int table, string key, int index, float dflt)
    {
        LuaDLL.PushUtf8(l, key);
        if (l.RawGet(table) <= LuaType.Nil) { l.Pop(1); l.RawGetInteger(table, index); }
        double? d = l.ToNumberX(-1);
        l.Pop(1);
        return d == null ? dflt : (float)d.Value;
    }

    static void PushTable(KLua l, string keys, params float[] values)
    {
        l.CreateTable(0, values.Length);
        for (int i = 0; i < values.Length; i++)
        {
            LuaDLL.PushUtf8(l, keys[i].ToString());
            l.PushNumber(values[i]);
            l.RawSet(-3);
        }
    }

    // Any C# value: numbers, strings, booleans as Lua values; LuaFunction/LuaTable as their Lua value;
    // LuaByteBuffer as a string; Vector3/Color as tables; everything else as object userdata.
    public static void Push(IntPtr L, object obj)
    {
        var l = Lua(L);
        switch (obj)
        {
            case null: l.PushNil(); return;
            case string s: LuaDLL.PushUtf8(l, s); return;
            case bool b: l.PushBoolean(b); return;
            case Enum: break;
            case float or double or decimal: l.PushNumber(Convert.ToDouble(obj)); return;
            case ulong u: l.PushInteger((long)u); return;
            case sbyte or byte or short or ushort or int or uint or long or char: l.PushInteger(Convert.ToInt64(obj)); return;
            case LuaByteBuffer bb: l.PushBuffer(bb.buffer ?? Array.Empty<byte>()); return;
            case LuaBaseRef r: r.Push(l); return;
            // Vector3 and Color go to Lua as plain tables with no metatable, so Lua sees only
            // their fields; tolua# gives them its Vector3 and Color metatables, with their methods
            // and operators.
            case Vector3 v: PushTable(l, "xyz", v.x, v.y, v.z); return;
            case Color c: PushTable(l, "rgba", c.r, c.g, c.b, c.a); return;
            case IntPtr p: l.PushLightUserData(p); return;
        }
        LuaState.Get(L).PushObject(l, obj);
    }

    public static void Push(IntPtr L, UnityEngine.Object obj) => PushObject(L, obj);
    public static void Push(IntPtr L, Enum e) => PushObject(L, e);
    public static void Push(IntPtr L, Delegate d) => PushObject(L, d);
    public static void Push(IntPtr L, Array a) => PushObject(L, a);
    public static void Push(IntPtr L, IEnumerator e) => PushObject(L, e);
    public static void Push(IntPtr L, EventObject ev) => PushObject(L, ev);
    public static void PushValue(IntPtr L, ValueType v) => PushObject(L, v);

    // The object as userdata (nil for null or a destroyed UnityEngine.Object).
    public static void PushObject(IntPtr L, object obj) => LuaState.Get(L).PushObject(Lua(L), obj);

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    public static int op_ToString(IntPtr L)
    {
        object o = ToObject(L, 1);
        LuaDLL.lua_pushstring(L, o == null ? "null" : o.ToString());
        return 1;
    }
}

public static class TypeChecker
{
    // True when the Lua values from pos on match the types: nil any reference type, numbers the numeric
    // types, strings string, booleans bool, functions LuaFunction/delegates, tables LuaTable/arrays/
    // Vector3/Color, userdata the types their object is assignable to; object matches anything.
    public static bool CheckTypes(IntPtr L, int pos, params Type[] types)
    {
        var l = KLua.FromIntPtr(L);
        for (int i = 0; i < types.Length; i++)
            if (!Matches(L, l, pos + i, types[i])) return false;
        return true;
    }

    static bool Matches(IntPtr L, KLua l, int pos, Type t)
    {
        if (t == typeof(object)) return true;
        Type u = Nullable.GetUnderlyingType(t);
        switch (l.Type(pos))
        {
            case LuaType.None: case LuaType.Nil: return !t.IsValueType || u != null;
            case LuaType.Number:
                t = u ?? t;
                return t.IsPrimitive && t != typeof(bool) && t != typeof(IntPtr) && t != typeof(UIntPtr) || t == typeof(decimal);
            case LuaType.String: return t == typeof(string) || t == typeof(byte[]) || t == typeof(LuaByteBuffer);
            case LuaType.Boolean: return (u ?? t) == typeof(bool);
            case LuaType.Function: return t == typeof(LuaFunction) || typeof(Delegate).IsAssignableFrom(t);
            // Any table matches LuaTable, every array type, Vector3 and Color alike; tolua# tells
            // these apart by the table's metatable, so it can pick an overload that differs from
            // the one picked here.
            case LuaType.Table: t = u ?? t; return t == typeof(LuaTable) || t.IsArray || t == typeof(Vector3) || t == typeof(Color);
            case LuaType.LightUserData: return t == typeof(IntPtr);
            case LuaType.UserData:
                object o = LuaState.Get(L).UserObject(l, pos);
                return o == null ? !t.IsValueType : t.IsInstanceOfType(o);
            default: return false;
        }
    }
}

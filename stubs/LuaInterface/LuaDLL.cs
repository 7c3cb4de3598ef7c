// Stand-in for tolua#'s LuaDLL (LuaInterface): the Lua C API calls the wraps make, over KeraLua (Lua 5.4).
using System;
using System.Text;
using KLua = KeraLua.Lua;

namespace LuaInterface;

public delegate int LuaCSFunction(IntPtr luaState);

[AttributeUsage(AttributeTargets.Method)]
public sealed class MonoPInvokeCallbackAttribute : Attribute
{
    public MonoPInvokeCallbackAttribute(Type type) { }
}

public enum LuaTypes
{
    LUA_TNONE = -1, LUA_TNIL = 0, LUA_TBOOLEAN = 1, LUA_TLIGHTUSERDATA = 2, LUA_TNUMBER = 3,
    LUA_TSTRING = 4, LUA_TTABLE = 5, LUA_TFUNCTION = 6, LUA_TUSERDATA = 7, LUA_TTHREAD = 8,
}

public class LuaException : Exception
{
    public LuaException(string message) : base(message) { }
}

// Errors are never raised from C# with lua_error (no longjmp over managed frames): luaL_throw and
// toluaL_exception push a marker and the message and return 2; the Lua wrapper every C# function is
// registered through (LuaState) sees the marker and calls Lua's error() itself.
public static class LuaDLL
{
    internal static readonly IntPtr ErrorMark = new IntPtr(0x70C0A);

    internal static string TypeName(KLua lua, int idx) => lua.TypeName(lua.Type(idx));

    internal static void PushUtf8(KLua lua, string s)
    {
        if (s == null) lua.PushNil(); else lua.PushBuffer(Encoding.UTF8.GetBytes(s));
    }

    // String at idx (numbers converted on a copy, so the slot keeps its type); null otherwise.
    internal static string ToUtf8(KLua lua, int idx)
    {
        var t = lua.Type(idx);
        if (t == KeraLua.LuaType.String) return Encoding.UTF8.GetString(lua.ToBuffer(idx, false));
        if (t != KeraLua.LuaType.Number) return null;
        lua.PushCopy(idx);
        string s = Encoding.UTF8.GetString(lua.ToBuffer(-1, false));
        lua.Pop(1);
        return s;
    }

    public static int lua_gettop(IntPtr L) => KLua.FromIntPtr(L).GetTop();
    public static LuaTypes lua_type(IntPtr L, int idx) => (LuaTypes)(int)KLua.FromIntPtr(L).Type(idx);
    public static void lua_pushstring(IntPtr L, string s) => PushUtf8(KLua.FromIntPtr(L), s);
    public static void lua_pushboolean(IntPtr L, bool b) => KLua.FromIntPtr(L).PushBoolean(b);
    public static void lua_pushinteger(IntPtr L, long n) => KLua.FromIntPtr(L).PushInteger(n);
    public static void lua_pushnumber(IntPtr L, double n) => KLua.FromIntPtr(L).PushNumber(n);
    public static void lua_pushvalue(IntPtr L, int idx) => KLua.FromIntPtr(L).PushCopy(idx);
    public static double lua_tonumber(IntPtr L, int idx) => KLua.FromIntPtr(L).ToNumber(idx);
    public static bool lua_toboolean(IntPtr L, int idx) => KLua.FromIntPtr(L).ToBoolean(idx);
    public static int lua_isuserdata(IntPtr L, int idx) => KLua.FromIntPtr(L).IsUserData(idx) ? 1 : 0;

    public static double luaL_checknumber(IntPtr L, int idx)
    {
        var lua = KLua.FromIntPtr(L);
        double? n = lua.ToNumberX(idx);
        if (n == null) throw ArgError(lua, idx, "number");
        return n.Value;
    }

    public static bool luaL_checkboolean(IntPtr L, int idx)
    {
        var lua = KLua.FromIntPtr(L);
        if (lua.Type(idx) != KeraLua.LuaType.Boolean) throw ArgError(lua, idx, "boolean");
        return lua.ToBoolean(idx);
    }

    public static void tolua_pushint64(IntPtr L, long n) => KLua.FromIntPtr(L).PushInteger(n);

    public static long tolua_checkint64(IntPtr L, int idx)
    {
        var lua = KLua.FromIntPtr(L);
        long? i = lua.ToIntegerX(idx);
        if (i != null) return i.Value;
        double? n = lua.ToNumberX(idx);
        if (n == null) throw ArgError(lua, idx, "int64");
        return (long)n.Value;
    }

    // Replaces the object on top of the stack with a value whose [k] reads get(obj, k) and writes set(obj, k, v).
    public static void tolua_bindthis(IntPtr L, LuaCSFunction get, LuaCSFunction set)
        => LuaState.Get(L).BindThis(KLua.FromIntPtr(L), get, set);

    public static int luaL_throw(IntPtr L, string message)
    {
        var lua = KLua.FromIntPtr(L);
        lua.PushLightUserData(ErrorMark);
        PushUtf8(lua, message ?? "error");
        return 2;
    }

    public static int toluaL_exception(IntPtr L, Exception e, string msg = null)
        => luaL_throw(L, msg ?? e?.Message);

    internal static LuaException ArgError(KLua lua, int idx, string expected)
        => new LuaException($"bad argument #{idx} ({expected} expected, got {GotName(lua, idx)})");

    internal static string GotName(KLua lua, int idx)
    {
        if (lua.Type(idx) == KeraLua.LuaType.UserData)
        {
            object o = LuaState.Get(lua.Handle).UserObject(lua, idx);
            if (o != null) return o.GetType().Name;
        }
        return TypeName(lua, idx);
    }
}

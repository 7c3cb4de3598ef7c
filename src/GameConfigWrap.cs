/*
 * Publishes GameConfig's static settings to Lua through ToLua. Register declares a Lua class for
 * GameConfig and pairs each exposed name with a getter callback and, where one is given, a setter
 * callback. The callbacks read and write the static fields directly, so C# code and Lua scripts
 * share one set of values. Every getter pushes one value and returns 1, and every setter reads the
 * new value from stack slot 2 and returns 0. Any exception raised inside a callback goes to
 * toluaL_exception and does not escape into native code.
 */
using System;
using LuaInterface;

public class GameConfigWrap
{
    public static void Register(LuaState L)
    {
        // BeginClass opens the class table that every following RegFunction, RegVar and
        // RegConstant call fills, and EndClass closes it, so new bindings must be added between
        // these two calls.
        L.BeginClass(typeof(GameConfig), typeof(object), null);
        L.RegFunction("New", _CreateGameConfig);
        L.RegFunction("__tostring", ToLua.op_ToString);
        // A null setter leaves GAME_NAME readable but not writable from Lua, which matches its
        // readonly declaration.
        L.RegVar("GAME_NAME", get_GAME_NAME, null);
        L.RegVar("isPlatformSDK", get_isPlatformSDK, set_isPlatformSDK);
        L.RegVar("platformId", get_platformId, set_platformId);
        L.RegVar("platformName", get_platformName, set_platformName);
        L.RegVar("appState", get_appState, set_appState);
        L.RegVar("programVersion", get_programVersion, set_programVersion);
        L.RegVar("deviceUniqueIdentifier", get_deviceUniqueIdentifier, set_deviceUniqueIdentifier);
        L.RegVar("punish", get_punish, set_punish);
        L.RegVar("WAIT_TIME", get_WAIT_TIME, set_WAIT_TIME);
        // The constants are registered as literals and are not read from GameConfig.UseNewBundle
        // and GameConfig.BundleWithoutDirectory, so changing either const in C# leaves Lua seeing
        // the old 0 or 1 until these lines change too.
        L.RegConstant("UseNewBundle", 0);
        L.RegConstant("BundleWithoutDirectory", 1);
        L.RegVar("NetLog", get_NetLog, set_NetLog);
        L.RegVar("NetLogFilter", get_NetLogFilter, set_NetLogFilter);
        L.EndClass();
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int _CreateGameConfig(IntPtr L)
    {
        try
        {
            // New accepts only a call with zero arguments; any other count falls through to
            // luaL_throw, which raises a Lua error naming GameConfig.New.
            int count = LuaDLL.lua_gettop(L);

            if (count == 0)
            {
                // GameConfig declares only static and const members, so the pushed instance
                // carries no data of its own; the settings are still reached through the class
                // fields.
                GameConfig obj = new GameConfig();
                ToLua.PushObject(L, obj);
                return 1;
            }

            return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: GameConfig.New");
        }
        catch (Exception e)
        {
            // Turns a C# exception into a Lua error so it does not cross the native callback
            // boundary; every callback below ends with the same handler.
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_GAME_NAME(IntPtr L)
    {
        try
        {
            LuaDLL.lua_pushstring(L, GameConfig.GAME_NAME);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_isPlatformSDK(IntPtr L)
    {
        try
        {
            LuaDLL.lua_pushboolean(L, GameConfig.isPlatformSDK);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_platformId(IntPtr L)
    {
        try
        {
            LuaDLL.lua_pushstring(L, GameConfig.platformId);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_platformName(IntPtr L)
    {
        try
        {
            LuaDLL.lua_pushstring(L, GameConfig.platformName);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_appState(IntPtr L)
    {
        try
        {
            // appState is an enum, so it goes through ToLua.Push rather than a primitive push;
            // set_appState reads it back with CheckObject against the same LIFE_CYCLE type.
            ToLua.Push(L, GameConfig.appState);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_programVersion(IntPtr L)
    {
        try
        {
            // programVersion and deviceUniqueIdentifier have no initializer in GameConfig, so they
            // hold null until C# or Lua assigns them.
            LuaDLL.lua_pushstring(L, GameConfig.programVersion);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_deviceUniqueIdentifier(IntPtr L)
    {
        try
        {
            LuaDLL.lua_pushstring(L, GameConfig.deviceUniqueIdentifier);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_punish(IntPtr L)
    {
        try
        {
            // punish and WAIT_TIME are pushed as Lua integers; set_punish and set_WAIT_TIME accept
            // any Lua number and narrow it back to int.
            LuaDLL.lua_pushinteger(L, GameConfig.punish);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_WAIT_TIME(IntPtr L)
    {
        try
        {
            LuaDLL.lua_pushinteger(L, GameConfig.WAIT_TIME);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_NetLog(IntPtr L)
    {
        try
        {
            LuaDLL.lua_pushboolean(L, GameConfig.NetLog);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int get_NetLogFilter(IntPtr L)
    {
        try
        {
            LuaDLL.lua_pushstring(L, GameConfig.NetLogFilter);
            return 1;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_isPlatformSDK(IntPtr L)
    {
        try
        {
            // luaL_checkboolean raises a Lua error for a non-boolean value before the assignment
            // runs, so the field keeps its old value when the argument has the wrong type.
            bool value = LuaDLL.luaL_checkboolean(L, 2);
            GameConfig.isPlatformSDK = value;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_platformId(IntPtr L)
    {
        try
        {
            // CheckString validates the value in slot 2 before the assignment, so a rejected
            // argument leaves platformId as it was.
            string value = ToLua.CheckString(L, 2);
            GameConfig.platformId = value;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_platformName(IntPtr L)
    {
        try
        {
            string value = ToLua.CheckString(L, 2);
            GameConfig.platformName = value;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_appState(IntPtr L)
    {
        try
        {
            // CheckObject checks that slot 2 holds a LIFE_CYCLE before the cast; a value of
            // another type raises and is not stored.
            LIFE_CYCLE value = (LIFE_CYCLE)ToLua.CheckObject(L, 2, typeof(LIFE_CYCLE));
            GameConfig.appState = value;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_programVersion(IntPtr L)
    {
        try
        {
            string value = ToLua.CheckString(L, 2);
            GameConfig.programVersion = value;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_deviceUniqueIdentifier(IntPtr L)
    {
        try
        {
            string value = ToLua.CheckString(L, 2);
            GameConfig.deviceUniqueIdentifier = value;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_punish(IntPtr L)
    {
        try
        {
            // luaL_checknumber yields a double and the cast truncates toward zero, so assigning
            // 90.9 from Lua stores 90 and assigning -2.5 stores -2.
            int value = (int)LuaDLL.luaL_checknumber(L, 2);
            GameConfig.punish = value;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_WAIT_TIME(IntPtr L)
    {
        try
        {
            int value = (int)LuaDLL.luaL_checknumber(L, 2);
            GameConfig.WAIT_TIME = value;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_NetLog(IntPtr L)
    {
        try
        {
            // This uses the same check as set_isPlatformSDK: a non-boolean argument raises and
            // NetLog keeps its previous value.
            bool value = LuaDLL.luaL_checkboolean(L, 2);
            GameConfig.NetLog = value;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
    static int set_NetLogFilter(IntPtr L)
    {
        try
        {
            // NetLogFilter starts as an empty string in GameConfig; this replaces it with whatever
            // string Lua supplies.
            string value = ToLua.CheckString(L, 2);
            GameConfig.NetLogFilter = value;
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }
}

/*
 * Exposes the static operations of DefaultUI to Lua scripts through ToLua. Register declares a Lua
 * class for DefaultUI and binds each Lua name to one of the static callbacks below. Each callback
 * reads its arguments from the Lua stack and picks an overload by argument count and types. It
 * then forwards the call to DefaultUI and returns how many values it pushed. Any .NET exception is
 * caught and turned into a Lua error, so Register must run on the LuaState before scripts touch
 * DefaultUI.
 */
using LuaInterface;
using System;

public class DefaultUIWrap
{
    public static void Register(LuaState L)
    {
        // BeginClass and EndClass bracket the registrations, and every name registered between
        // them becomes a member of the DefaultUI class table in Lua.
        L.BeginClass(typeof(DefaultUI), typeof(System.Object));
        L.RegFunction("ShowLoading", ShowLoading);
        L.RegFunction("Reset", Reset);
        L.RegFunction("SetSubTitle", SetSubTitle);
        L.RegFunction("SetLoadingPercent", SetLoadingPercent);
        L.RegFunction("CloseLoading", CloseLoading);
        L.RegFunction("SetLoadingSceneType", SetLoadingSceneType);
        L.RegFunction("ShowAlert", ShowAlert);
        L.RegFunction("New", _CreateDefaultUI);
        L.RegFunction("__tostring", ToLua.op_ToString);
        // The getter is null, so mainTitle and subTitle can only be assigned from Lua, not read.
        L.RegVar("mainTitle", null, set_mainTitle);
        L.RegVar("subTitle", null, set_subTitle);
        L.EndClass();
    }

    /// <summary>
    /// The attribute lets native Lua code call this static method through a LuaCSFunction pointer
    /// on AOT platforms.
    /// </summary>
    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int _CreateDefaultUI(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            // Only a zero-argument New is accepted, so a call such as DefaultUI.New(1) takes the
            // error branch.
            if (count == 0)
            {
                DefaultUI obj = new DefaultUI();
                ToLua.PushObject(L, obj);
                // Returning 1 tells Lua that one value, the new object, was left on the stack.
                return 1;
            }
            else
            {
                return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: DefaultUI.New");
            }
        }
        catch (Exception e)
        {
            // toluaL_exception converts the caught exception into a Lua error, so it does not
            // propagate as a .NET exception into native code.
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowLoading(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            if (count == 0)
            {
                DefaultUI.ShowLoading();
                return 0;
            }
            else if (count == 3 && TypeChecker.CheckTypes(L, 1, typeof(string), typeof(string), typeof(System.Single)))
            {
                string arg0 = ToLua.ToString(L, 1);
                string arg1 = ToLua.ToString(L, 2);
                float arg2 = (float)LuaDLL.lua_tonumber(L, 3);
                DefaultUI.ShowLoading(arg0, arg1, arg2);
                return 0;
            }
            else
            {
                return LuaDLL.luaL_throw(L, "invalid arguments to method: DefaultUI.ShowLoading");
            }
        }
        catch(Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int Reset(IntPtr L)
    {
        try
        {
            // CheckArgsCount raises a Lua error unless exactly zero arguments were passed.
            ToLua.CheckArgsCount(L, 0);
            DefaultUI.Reset();
            return 0;
        }
        catch(Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetSubTitle(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 2);
            string str = ToLua.CheckString(L, 1);
            // luaL_checknumber yields a double, which is narrowed to float for SetSubTitle.
            float num = (float)LuaDLL.luaL_checknumber(L, 2);
            DefaultUI.SetSubTitle(str, num);
            return 0;
        }
        catch(Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetLoadingPercent(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            if (count == 0)
            {
                DefaultUI.SetLoadingPercent();
                return 0;
            }
            else if (count == 1 && TypeChecker.CheckTypes(L, 1, typeof(System.Single)))
            {
                float arg0 = (float)LuaDLL.lua_tonumber(L, 1);
                DefaultUI.SetLoadingPercent(arg0);
                return 0;
            }
            else
            {
                return LuaDLL.luaL_throw(L, "invalid arguments to method: DefaultUI.SetLoadingPercent");
            }
        }
        catch(Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int CloseLoading(IntPtr L)
    {
        try
        {
            int count = LuaDLL.lua_gettop(L);

            if (count == 0)
            {
                DefaultUI.CloseLoading();
                return 0;
            }
            else if (count == 1 && TypeChecker.CheckTypes(L, 1, typeof(System.Single)))
            {
                float arg0 = (float)LuaDLL.lua_tonumber(L, 1);
                DefaultUI.CloseLoading(arg0);
                return 0;
            }
            else
            {
                return LuaDLL.luaL_throw(L, "invalid arguments to method: DefaultUI.CloseLoading");
            }
        }
        catch(Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int SetLoadingSceneType(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 1);
            // The cast truncates toward zero, so a Lua value of 2.7 is passed as 2.
            int num = (int)LuaDLL.luaL_checknumber(L, 1);
            DefaultUI.SetLoadingSceneType(num);
            return 0;
        }
        catch(Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int ShowAlert(IntPtr L)
    {
        try
        {
            ToLua.CheckArgsCount(L, 3);
            string arg0 = ToLua.CheckString(L, 1);
            UIMainLoading.ALERTCALL arg1 = null;
            LuaTypes funcType = LuaDLL.lua_type(L, 2);

            // Each callback argument may be a Lua function, which DelegateFactory wraps as an
            // ALERTCALL delegate. Otherwise it must pass CheckObject as an existing ALERTCALL.
            if (funcType != LuaTypes.LUA_TFUNCTION)
            {
                arg1 = (UIMainLoading.ALERTCALL)ToLua.CheckObject(L, 2, typeof(UIMainLoading.ALERTCALL));
            }
            else
            {
                LuaFunction func = ToLua.ToLuaFunction(L, 2);
                arg1 = DelegateFactory.CreateDelegate(typeof(UIMainLoading.ALERTCALL), func) as UIMainLoading.ALERTCALL;
            }

            UIMainLoading.ALERTCALL arg2 = null;
            LuaTypes funcType2 = LuaDLL.lua_type(L, 3);

            // Argument 3 is resolved the same way as argument 2, independently, so one can be a
            // Lua function and the other a delegate object.
            if (funcType2 != LuaTypes.LUA_TFUNCTION)
            {
                arg2 = (UIMainLoading.ALERTCALL)ToLua.CheckObject(L, 3, typeof(UIMainLoading.ALERTCALL));
            }
            else
            {
                LuaFunction func2 = ToLua.ToLuaFunction(L, 3);
                arg2 = DelegateFactory.CreateDelegate(typeof(UIMainLoading.ALERTCALL), func2) as UIMainLoading.ALERTCALL;
            }

            DefaultUI.ShowAlert(arg0, arg1, arg2);
            return 0;
        }
        catch(Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_mainTitle(IntPtr L)
    {
        try
        {
            // In a field assignment, stack index 1 holds the target being assigned and index 2
            // holds the new value. That is why index 2 is read here.
            string arg0 = ToLua.CheckString(L, 2);
            DefaultUI.mainTitle = arg0;
            return 0;
        }
        catch(Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    static int set_subTitle(IntPtr L)
    {
        try
        {
            // As in set_mainTitle, a non-string value raises a Lua error through CheckString
            // before the field is written.
            string arg0 = ToLua.CheckString(L, 2);
            DefaultUI.subTitle = arg0;
            return 0;
        }
        catch(Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }
}

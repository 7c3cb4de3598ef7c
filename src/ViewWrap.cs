/*
 * Binds View to Lua through ToLua as a class derived from Base, registering OnMessage, an __eq
 * metamethod and __tostring. The delegates are built once in static fields and reused by Register.
 * Each callback checks its argument count and turns any managed exception into a Lua error via
 * toluaL_exception.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using LuaInterface;

public class ViewWrap
{
	static LuaCSFunction OnMessage_Invoker = new LuaCSFunction(OnMessage);
	static LuaCSFunction op_Equality_Invoker = new LuaCSFunction(op_Equality);
	static LuaCSFunction ToString_Invoker = new LuaCSFunction(ToLua.op_ToString);

	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(View), typeof(Base));
		L.RegFunction("OnMessage", OnMessage_Invoker);
		L.RegFunction("__eq", op_Equality_Invoker);
		L.RegFunction("__tostring", ToString_Invoker);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnMessage(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			View obj = (View)ToLua.CheckObject(L, 1, typeof(View));
			IMessage arg0 = (IMessage)ToLua.CheckObject(L, 2, typeof(IMessage));
			obj.OnMessage(arg0);
			// Returns 0 because nothing is pushed back to Lua.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// ToObject does no type check, so a non-Object argument fails at the cast, and the
			// catch reports that as a Lua error.
			UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// This uses UnityEngine.Object's == overload, so a destroyed object compares equal to
			// null.
			bool o = arg0 == arg1;
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

}

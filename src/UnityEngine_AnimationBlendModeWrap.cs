/*
 * Exposes the AnimationBlendMode enum to Lua as the read-only values Blend and Additive, plus
 * IntToEnum to turn a number into the enum.
 */
using System;
using LuaInterface;
using UnityEngine;

public class UnityEngine_AnimationBlendModeWrap
{
	public static void Register(LuaState L)
	{
		L.BeginEnum(typeof(AnimationBlendMode));
		L.RegVar("Blend", get_Blend, null);
		L.RegVar("Additive", get_Additive, null);
		L.RegFunction("IntToEnum", IntToEnum);
		L.EndEnum();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Blend(IntPtr L)
	{
		ToLua.Push(L, AnimationBlendMode.Blend);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Additive(IntPtr L)
	{
		ToLua.Push(L, AnimationBlendMode.Additive);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IntToEnum(IntPtr L)
	{
		// There is no range check, so any integer becomes an AnimationBlendMode value, and
		// lua_tonumber turns a non-number into 0.
		int num = (int)LuaDLL.lua_tonumber(L, 1);
		AnimationBlendMode blendMode = (AnimationBlendMode)num;
		ToLua.Push(L, blendMode);
		return 1;
	}
}

/*
 * Exposes the static helpers of StringFilterUtil to Lua through ToLua. Register builds the class
 * table, and each callback checks a fixed argument count, converts Lua numbers and strings to C#
 * types, calls the static C# method and pushes its result. Because the C# members are static, no
 * receiver sits on the stack, so Lua calls them with dot syntax and arguments start at index 1.
 * Exceptions are turned into Lua errors by toluaL_exception. The _filter variable has both a
 * getter and a setter, so Lua can read the string array or replace it.
 */
using System;
using LuaInterface;
using UnityEngine;

public class StringFilterUtilWrap
{
	/// <summary>
	/// Unlike the SpriteManager binding, _filter gets both a getter and a setter, so assignments
	/// from Lua replace StringFilterUtil._filter.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(StringFilterUtil), typeof(System.Object));
		L.RegFunction("Init", new LuaCSFunction(StringFilterUtilWrap.Init));
		L.RegFunction("FindFilterMsg", new LuaCSFunction(StringFilterUtilWrap.FindFilterMsg));
		L.RegFunction("CanName", new LuaCSFunction(StringFilterUtilWrap.CanName));
		L.RegFunction("CanNameForWarnStr", new LuaCSFunction(StringFilterUtilWrap.CanNameForWarnStr));
		L.RegFunction("IsChinese", new LuaCSFunction(StringFilterUtilWrap.IsChinese));
		L.RegFunction("FilterMsg", new LuaCSFunction(StringFilterUtilWrap.FilterMsg));
		L.RegFunction("IsFilter", new LuaCSFunction(StringFilterUtilWrap.IsFilter));
		L.RegFunction("FilterSpace", new LuaCSFunction(StringFilterUtilWrap.FilterSpace));
		L.RegFunction("GetMsgByCode", new LuaCSFunction(StringFilterUtilWrap.GetMsgByCode));
		L.RegFunction("GetMsgByMessageID", new LuaCSFunction(StringFilterUtilWrap.GetMsgByMessageID));
		L.RegFunction("GetRandomValue", new LuaCSFunction(StringFilterUtilWrap.GetRandomValue));
		L.RegFunction("GetStringFormatMsg", new LuaCSFunction(StringFilterUtilWrap.GetStringFormatMsg));
		L.RegFunction("GetStringFormatMsgOne", new LuaCSFunction(StringFilterUtilWrap.GetStringFormatMsgOne));
		L.RegFunction("PlayEasyTween", new LuaCSFunction(StringFilterUtilWrap.PlayEasyTween));
		L.RegFunction("New", new LuaCSFunction(StringFilterUtilWrap._CreateStringFilterUtil));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.RegVar("_filter", new LuaCSFunction(StringFilterUtilWrap.get__filter), new LuaCSFunction(StringFilterUtilWrap.set__filter));
		L.EndClass();
	}

	/// <summary>
	/// New accepts no arguments. It pushes a fresh StringFilterUtil and raises a Lua error if any
	/// argument is given.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int _CreateStringFilterUtil(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 0)
			{
				StringFilterUtil o = new StringFilterUtil();
				ToLua.PushObject(L, o);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to ctor method: StringFilterUtil.New");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Requires an empty stack and returns nothing to Lua. Any setup it performs happens entirely
	/// on the C# side.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int Init(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 0);
			StringFilterUtil.Init();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Takes one string and pushes the string that FindFilterMsg returns.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int FindFilterMsg(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			
			
			string source = ToLua.CheckString(L, 1);
			
			string s = StringFilterUtil.FindFilterMsg(source);
			LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// The two numeric limits are truncated to ints, so 2.5 and 12.9 arrive as 2 and 12. The string
	/// that CanName returns is pushed back as the single result.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int CanName(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			
			
			
			
			string source = ToLua.CheckString(L, 1);
			
			
			int na = (int)LuaDLL.luaL_checknumber(L, 2);
			
			
			int nb = (int)LuaDLL.luaL_checknumber(L, 3);
			
			string s = StringFilterUtil.CanName(source, na, nb);
			LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Same argument shape and conversions as CanName, but it calls CanNameForWarnStr.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int CanNameForWarnStr(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			
			
			
			
			string source = ToLua.CheckString(L, 1);
			
			
			int na = (int)LuaDLL.luaL_checknumber(L, 2);
			
			
			int nb = (int)LuaDLL.luaL_checknumber(L, 3);
			
			string s = StringFilterUtil.CanNameForWarnStr(source, na, nb);
			LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int IsChinese(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			
			
			// The number goes through ushort before char, so Lua passes a UTF-16 code unit such as
			// 65 for 'A', not a one-character string.
			char source = (char)((ushort)LuaDLL.luaL_checknumber(L, 1));
			
			bool b = StringFilterUtil.IsChinese(source);
			LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// One string in, one string out, with the filtering done by StringFilterUtil.FilterMsg.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int FilterMsg(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			
			
			string source = ToLua.CheckString(L, 1);
			
			string s = StringFilterUtil.FilterMsg(source);
			LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Pushes the boolean from IsFilter, so Lua receives true or false directly.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int IsFilter(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			
			
			string source = ToLua.CheckString(L, 1);
			
			bool b = StringFilterUtil.IsFilter(source);
			LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// One string in, one string out, passed through StringFilterUtil.FilterSpace unchanged by the
	/// wrapper.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int FilterSpace(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			
			
			string source = ToLua.CheckString(L, 1);
			
			string s = StringFilterUtil.FilterSpace(source);
			LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// The code is truncated to an int before lookup, so 404.0 and 404.9 both ask for code 404.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetMsgByCode(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			
			
			int code = (int)LuaDLL.luaL_checknumber(L, 1);
			
			string s = StringFilterUtil.GetMsgByCode(code);
			LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Same conversion as GetMsgByCode: the message id is truncated to an int, and the returned
	/// string is pushed.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetMsgByMessageID(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			
			
			int messageID = (int)LuaDLL.luaL_checknumber(L, 1);
			
			string s = StringFilterUtil.GetMsgByMessageID(messageID);
			LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Both bounds are truncated to ints before the call. The C# int result is pushed with
	/// lua_pushinteger, so Lua sees an integer value.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetRandomValue(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			
			
			
			int min = (int)LuaDLL.luaL_checknumber(L, 1);
			
			int max = (int)LuaDLL.luaL_checknumber(L, 2);
			
			int result2 = StringFilterUtil.GetRandomValue(min, max);
			LuaDLL.lua_pushinteger(L, result2);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// All four arguments must be strings and are passed in stack order, so argument 1 maps to the
	/// first C# parameter.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetStringFormatMsg(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 4);
			
			
			
			
			
			string source = ToLua.CheckString(L, 1);
			
			string source2 = ToLua.CheckString(L, 2);
			
			string source3 = ToLua.CheckString(L, 3);
			
			string source4 = ToLua.CheckString(L, 4);
			
			string s = StringFilterUtil.GetStringFormatMsg(source, source2, source3, source4);
			LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Two-string form of GetStringFormatMsg. Argument order on the stack matches the C# parameter
	/// order.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetStringFormatMsgOne(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			
			
			
			string source = ToLua.CheckString(L, 1);
			
			string source2 = ToLua.CheckString(L, 2);
			
			string s = StringFilterUtil.GetStringFormatMsgOne(source, source2);
			LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// The argument must be a Unity GameObject. Nothing is pushed back, so the Lua call yields no
	/// value.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int PlayEasyTween(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			
			
			GameObject obj = (GameObject)ToLua.CheckUnityObject(L, 1, typeof(GameObject));
			
			StringFilterUtil.PlayEasyTween(obj);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Pushes the current _filter array through ToLua.Push each time the field is read.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get__filter(IntPtr L)
	{
		int result;
		try
		{
			ToLua.Push(L, StringFilterUtil._filter);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// In a variable setter, the assigned value sits at stack index 2, which is why index 1 is not
	/// read. The whole array reference is replaced rather than merged.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int set__filter(IntPtr L)
	{
		int result;
		try
		{
			string[] filter = ToLua.CheckStringArray(L, 2);
			StringFilterUtil._filter = filter;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}

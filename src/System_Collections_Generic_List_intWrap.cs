/*
 * Register binds both index names to get_Item and Count to a read-only getter; each callback reads
 * its arguments off the Lua stack, pushes one result, and hands any exception back to Lua as an
 * error.
 */
using System;
using LuaInterface;

/// <summary>
/// Exposes List&lt;int&gt; to Lua (RoleModel.GetAvatar, UIShopData.GetItemIDList and the other id lists):
/// its Count and its items by .NET's zero-based index, list[i] or list:get_Item(i).
/// </summary>
public class System_Collections_Generic_List_intWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(System.Collections.Generic.List<int>), typeof(System.Object), "List_int");
		L.RegFunction(".geti", new LuaInterface.LuaCSFunction(get_Item));
		L.RegFunction("get_Item", new LuaInterface.LuaCSFunction(get_Item));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		L.RegVar("Count", new LuaInterface.LuaCSFunction(get_Count), null);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Item(IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			System.Collections.Generic.List<int> obj = (System.Collections.Generic.List<int>)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<int>));
			// The Lua number is cast to int, so 1.7 reads item 1; an index outside 0 to Count - 1
			// throws and becomes a Lua error.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			LuaDLL.lua_pushinteger(L, obj[arg0]);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Count(IntPtr L)
	{
		object o = null;

		try
		{
			// ToObject accepts nil, unlike CheckObject; a nil list leaves o null, reading Count
			// throws, and the catch reports the nil-index message.
			o = LuaInterface.ToLua.ToObject(L, 1);
			System.Collections.Generic.List<int> obj = (System.Collections.Generic.List<int>)o;
			int ret = obj.Count;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Count on a nil value" : e.Message);
		}
	}
}

using System;
using LuaInterface;

/// <summary>
/// Lua binding for ShopSystem: the members the Lua lobby calls, Instance to open the shop (load and the
/// other panel members come from BasePanel's binding) and the lobby's answers to the buy and save requests.
/// </summary>
public class ShopSystemWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(ShopSystem), typeof(BasePanel), null);
		L.RegFunction("UpdateWeared", UpdateWeared);
		L.RegFunction("OnBuyItem", OnBuyItem);
		L.RegFunction("OnSaveAvatar", OnSaveAvatar);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("Instance", get_Instance, null);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int UpdateWeared(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ShopSystem shopSystem = (ShopSystem)ToLua.CheckObject(L, 1, typeof(ShopSystem));
			shopSystem.UpdateWeared();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnBuyItem(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ShopSystem shopSystem = (ShopSystem)ToLua.CheckObject(L, 1, typeof(ShopSystem));
			int code = (int)LuaDLL.luaL_checknumber(L, 2);
			shopSystem.OnBuyItem(code);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnSaveAvatar(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ShopSystem shopSystem = (ShopSystem)ToLua.CheckObject(L, 1, typeof(ShopSystem));
			int code = (int)LuaDLL.luaL_checknumber(L, 2);
			shopSystem.OnSaveAvatar(code);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Instance(IntPtr L)
	{
		try
		{
			ToLua.PushObject(L, ShopSystem.Instance);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}

/*
 * Exposes the static UIShopData API to Lua scripts through the ToLua binding layer. Register
 * builds a Lua class table that maps each Lua name to one of the private callbacks below, plus
 * getter and setter pairs for two static fields. Each callback has the same shape: check the
 * argument count, read and convert arguments from the Lua stack, call the matching static
 * UIShopData member, push any result, and return how many values it pushed. A managed exception is
 * caught and turned into a Lua error instead of unwinding into native Lua code. The wrapper keeps
 * no state; all state lives in UIShopData.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;

public class UIShopDataWrap
{
	/// <summary>
	/// Every RegFunction and RegVar call must sit between BeginClass and EndClass, because they add
	/// entries to the class table that BeginClass opens and EndClass closes.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(UIShopData), typeof(object), null);
		L.RegFunction("InitFittingAvatars", new LuaCSFunction(UIShopDataWrap.InitFittingAvatars));
		L.RegFunction("GetItemIcon", new LuaCSFunction(UIShopDataWrap.GetItemIcon));
		L.RegFunction("DestroyTempAvatar", new LuaCSFunction(UIShopDataWrap.DestroyTempAvatar));
		L.RegFunction("SwitchAvatar", new LuaCSFunction(UIShopDataWrap.SwitchAvatar));
		L.RegFunction("GetCurrentAvatar", new LuaCSFunction(UIShopDataWrap.GetCurrentAvatar));
		L.RegFunction("CurrentAvatarIsTemp", new LuaCSFunction(UIShopDataWrap.CurrentAvatarIsTemp));
		L.RegFunction("GetFittingItems", new LuaCSFunction(UIShopDataWrap.GetFittingItems));
		L.RegFunction("AddCollectItemID", new LuaCSFunction(UIShopDataWrap.AddCollectItemID));
		L.RegFunction("RemoveCollectItemID", new LuaCSFunction(UIShopDataWrap.RemoveCollectItemID));
		L.RegFunction("GetCollectItemIDList", new LuaCSFunction(UIShopDataWrap.GetCollectItemIDList));
		L.RegFunction("ClearCollectItemIDList", new LuaCSFunction(UIShopDataWrap.ClearCollectItemIDList));
		L.RegFunction("AddItemID", new LuaCSFunction(UIShopDataWrap.AddItemID));
		L.RegFunction("RemoveItemID", new LuaCSFunction(UIShopDataWrap.RemoveItemID));
		L.RegFunction("GetItemIDList", new LuaCSFunction(UIShopDataWrap.GetItemIDList));
		L.RegFunction("ClearItemIDList", new LuaCSFunction(UIShopDataWrap.ClearItemIDList));
		L.RegFunction("GetBuyedItems", new LuaCSFunction(UIShopDataWrap.GetBuyedItems));
		L.RegFunction("GetChangedItems", new LuaCSFunction(UIShopDataWrap.GetChangedItems));
		L.RegFunction("GetNeedBuyItems", new LuaCSFunction(UIShopDataWrap.GetNeedBuyItems));
		L.RegFunction("GetRenewItems", new LuaCSFunction(UIShopDataWrap.GetRenewItems));
		L.RegFunction("GetEquipedItems", new LuaCSFunction(UIShopDataWrap.GetEquipedItems));
		L.RegFunction("GetAvatarItemExpireString", new LuaCSFunction(UIShopDataWrap.GetAvatarItemExpireString));
		// Only "New" reaches the constructor callback; every other registered name calls a static
		// member, so Lua can use them without first creating an instance.
		L.RegFunction("New", new LuaCSFunction(UIShopDataWrap._CreateUIShopData));
		// Binds the Lua __tostring metamethod to ToLua's shared helper, so tostring() on a
		// UIShopData object goes through that helper instead of a wrapper written here.
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// RegVar pairs a getter with a setter, so reads of and assignments to these names in Lua
		// are routed to the get_ and set_ callbacks at the end of the class.
		L.RegVar("m_ItemButtonType", new LuaCSFunction(UIShopDataWrap.get_m_ItemButtonType), new LuaCSFunction(UIShopDataWrap.set_m_ItemButtonType));
		L.RegVar("m_UpdateMoney", new LuaCSFunction(UIShopDataWrap.get_m_UpdateMoney), new LuaCSFunction(UIShopDataWrap.set_m_UpdateMoney));
		L.EndClass();
	}
	/// <summary>
	/// The MonoPInvokeCallback attribute marks the method as callable from native code, which
	/// ahead-of-time builds need in order to hand these static methods to the Lua runtime.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateUIShopData(System.IntPtr L)
	{
		int result;
		try
		{
			// lua_gettop returns how many arguments Lua passed: New() gives 0 and builds an
			// object, while New(1) gives 1 and takes the error branch.
			int num = LuaDLL.lua_gettop(L);
			if (num == 0)
			{
				UIShopData o = new UIShopData();
				ToLua.PushObject(L, o);
				// The return value follows the Lua C-function rule: it is the count of values
				// pushed, here one, the new object.
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to ctor method: UIShopData.New");
			}
		}
		catch (System.Exception e)
		{
			// Converts the caught exception into a Lua error and returns whatever that call
			// returns, so the error surfaces in the calling script rather than in managed code.
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int InitFittingAvatars(System.IntPtr L)
	{
		int result;
		try
		{
			// CheckArgsCount requires exactly two arguments; any other count raises an error, and
			// the catch below reports it to Lua.
			ToLua.CheckArgsCount(L, 2);
			// Slot 1 must hold a Transform and slot 2 a boolean; a wrong type fails the check
			// before UIShopData is called.
			Transform roomRoot = (Transform)ToLua.CheckUnityObject(L, 1, typeof(Transform));
			bool highQuality = LuaDLL.luaL_checkboolean(L, 2);
			UIShopData.InitFittingAvatars(roomRoot, highQuality);
			// Returning 0 tells Lua that this call yields no values.
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetItemIcon(System.IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// The Lua number is read as a double and cast to int, which truncates toward zero: 3.7
			// becomes 3 and -3.7 becomes -3.
			int itemID = (int)LuaDLL.luaL_checknumber(L, 1);
			string itemIcon = UIShopData.GetItemIcon(itemID);
			// The returned icon string is pushed as the single Lua result.
			LuaDLL.lua_pushstring(L, itemIcon);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int DestroyTempAvatar(System.IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 0);
			UIShopData.DestroyTempAvatar();
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SwitchAvatar(System.IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 0);
			Avatar obj = UIShopData.SwitchAvatar();
			// The Avatar result goes through ToLua.Push, while list results below use PushObject,
			// the generic object path, rather than a typed overload.
			ToLua.Push(L, obj);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetCurrentAvatar(System.IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 0);
			Avatar currentAvatar = UIShopData.GetCurrentAvatar();
			ToLua.Push(L, currentAvatar);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CurrentAvatarIsTemp(System.IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 0);
			bool b = UIShopData.CurrentAvatarIsTemp();
			LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetFittingItems(System.IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 0);
			List<int> fittingItems = UIShopData.GetFittingItems();
			// The List<int> is handed to Lua as a C# object through PushObject, not as a native
			// Lua table built here.
			ToLua.PushObject(L, fittingItems);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AddCollectItemID(System.IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// Same double-to-int truncation as in GetItemIcon, so a fractional ID like 12.9 is
			// stored as 12.
			int itemID = (int)LuaDLL.luaL_checknumber(L, 1);
			UIShopData.AddCollectItemID(itemID);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RemoveCollectItemID(System.IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			int itemID = (int)LuaDLL.luaL_checknumber(L, 1);
			UIShopData.RemoveCollectItemID(itemID);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetCollectItemIDList(System.IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 0);
			List<int> collectItemIDList = UIShopData.GetCollectItemIDList();
			ToLua.PushObject(L, collectItemIDList);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ClearCollectItemIDList(System.IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 0);
			UIShopData.ClearCollectItemIDList();
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AddItemID(System.IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// Same truncation applies to ordinary item IDs as to collected ones.
			int itemID = (int)LuaDLL.luaL_checknumber(L, 1);
			UIShopData.AddItemID(itemID);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RemoveItemID(System.IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			int itemID = (int)LuaDLL.luaL_checknumber(L, 1);
			UIShopData.RemoveItemID(itemID);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetItemIDList(System.IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 0);
			List<int> itemIDList = UIShopData.GetItemIDList();
			ToLua.PushObject(L, itemIDList);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ClearItemIDList(System.IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 0);
			UIShopData.ClearItemIDList();
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetBuyedItems(System.IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 0);
			// Unlike the ID-list getters, this returns SkinInfo entries, but it is still pushed
			// through the same generic PushObject path.
			List<SkinInfo> buyedItems = UIShopData.GetBuyedItems();
			ToLua.PushObject(L, buyedItems);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetChangedItems(System.IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 0);
			List<SkinInfo> changedItems = UIShopData.GetChangedItems();
			ToLua.PushObject(L, changedItems);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetNeedBuyItems(System.IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 0);
			List<int> needBuyItems = UIShopData.GetNeedBuyItems();
			ToLua.PushObject(L, needBuyItems);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetRenewItems(System.IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 0);
			List<int> renewItems = UIShopData.GetRenewItems();
			ToLua.PushObject(L, renewItems);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetEquipedItems(System.IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// A single boolean argument picks which variant of the equipped list UIShopData
			// builds; the wrapper only passes it through.
			bool forRoleInfoIcon = LuaDLL.luaL_checkboolean(L, 1);
			List<int> equipedItems = UIShopData.GetEquipedItems(forRoleInfoIcon);
			ToLua.PushObject(L, equipedItems);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetAvatarItemExpireString(System.IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// Read as a 64-bit integer instead of through luaL_checknumber, so large values such
			// as millisecond timestamps are not rounded by a double past 2^53.
			long expireTime = LuaDLL.tolua_checkint64(L, 1);
			string avatarItemExpireString = UIShopData.GetAvatarItemExpireString(expireTime);
			LuaDLL.lua_pushstring(L, avatarItemExpireString);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_m_ItemButtonType(System.IntPtr L)
	{
		int result;
		try
		{
			// Field getters skip CheckArgsCount, because Lua invokes them from field access rather
			// than a call with user arguments.
			ToLua.Push(L, UIShopData.m_ItemButtonType);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_m_UpdateMoney(System.IntPtr L)
	{
		int result;
		try
		{
			// The static flag is pushed as a Lua boolean, which Lua reads as true or false.
			LuaDLL.lua_pushboolean(L, UIShopData.m_UpdateMoney);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_m_ItemButtonType(System.IntPtr L)
	{
		int result;
		try
		{
			// The new value is read from stack slot 2, and CheckObject raises an error unless it
			// is a UIShopData.Item_Button.
			UIShopData.Item_Button m_ItemButtonType = (UIShopData.Item_Button)ToLua.CheckObject(L, 2, typeof(UIShopData.Item_Button));
			UIShopData.m_ItemButtonType = m_ItemButtonType;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_m_UpdateMoney(System.IntPtr L)
	{
		int result;
		try
		{
			// As with the enum setter, the assigned value sits in slot 2; a value that is not a
			// boolean fails the check and leaves the field unchanged.
			bool m_UpdateMoney = LuaDLL.luaL_checkboolean(L, 2);
			UIShopData.m_UpdateMoney = m_UpdateMoney;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}

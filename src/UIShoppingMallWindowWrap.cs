/*
 * Exposes UIShoppingMallWindow to Lua through the ToLua binding layer. Register builds one class
 * table that maps Lua names to the static callbacks below. Each callback reads its arguments from
 * the Lua stack, with the window instance at index 1 and any further arguments after it. It then
 * calls the matching C# member and returns how many values it pushed back to Lua. Every callback
 * catches managed exceptions and turns them into Lua errors, so no exception unwinds through the
 * native Lua frames.
 */
using System;
using LuaInterface;

public class UIShoppingMallWindowWrap
{
	public static void Register(LuaState L)
	{
		// BeginClass opens the class table and EndClass closes it, so every RegFunction and RegVar
		// call has to sit between them. Passing MonoBehaviour as the base type links this table to
		// that type's binding for inherited members.
		L.BeginClass(typeof(UIShoppingMallWindow), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("CheckItem", CheckItem);
		L.RegFunction("InitPlayerInfo", InitPlayerInfo);
		L.RegFunction("UpdateMoney", UpdateMoney);
		L.RegFunction("RefreshShopItemList", RefreshShopItemList);
		L.RegFunction("CheckWear", CheckWear);
		L.RegFunction("UpdateWeared", UpdateWeared);
		L.RegFunction("SetWear", SetWear);
		L.RegFunction("SetShowFilter", SetShowFilter);
		L.RegFunction("ResetTurn", ResetTurn);
		L.RegFunction("Show", Show);
		L.RegFunction("Hide", Hide);
		L.RegFunction("RefreshCollectShop", RefreshCollectShop);
		L.RegFunction("ShowShopItem", ShowShopItem);
		L.RegFunction("ShowMainTitleItem", ShowMainTitleItem);
		L.RegFunction("ShowItemTitleItem", ShowItemTitleItem);
		L.RegFunction("SetShopSuitItems", SetShopSuitItems);
		// Mapping __eq to op_Equality makes Lua's == on two of these objects use Unity's object
		// equality instead of raw userdata identity; __tostring reuses ToLua's shared helper.
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		// Each RegVar pairs a getter with a setter. m_CheckItemState is static on the C# side, and
		// the other six are instance members.
		L.RegVar("cart", get_cart, set_cart);
		L.RegVar("dragPanel", get_dragPanel, set_dragPanel);
		L.RegVar("m_BuyAllButton", get_m_BuyAllButton, set_m_BuyAllButton);
		L.RegVar("IsBag", get_IsBag, set_IsBag);
		L.RegVar("m_CheckItemState", get_m_CheckItemState, set_m_CheckItemState);
		L.RegVar("m_MainTitleIndex", get_m_MainTitleIndex, set_m_MainTitleIndex);
		L.RegVar("m_ItemTitleIndex", get_m_ItemTitleIndex, set_m_ItemTitleIndex);
		L.EndClass();
	}

	/// <summary>
	/// MonoPInvokeCallback marks the method as one that native code calls back into, which
	/// ahead-of-time compiled builds need in order to expose a managed method to Lua.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CheckItem(IntPtr L)
	{
		try
		{
			// CheckItem is static in C#, so Lua must call it with no arguments, as
			// UIShoppingMallWindow.CheckItem(). With colon syntax the count is 1, and
			// CheckArgsCount raises a Lua error.
			ToLua.CheckArgsCount(L, 0);
			UIShoppingMallWindow.CheckItem();
			return 0;
		}
		catch (Exception e)
		{
			// toluaL_exception raises the exception's message as a Lua error, and its return value
			// is handed straight back to the interpreter.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int InitPlayerInfo(IntPtr L)
	{
		try
		{
			// The single expected argument is the instance itself, so Lua calls this with colon
			// syntax, as window:InitPlayerInfo().
			ToLua.CheckArgsCount(L, 1);
			// CheckObject raises a Lua error if stack slot 1 does not hold a UIShoppingMallWindow,
			// so the method is never called on the wrong type.
			UIShoppingMallWindow uIShoppingMallWindow = (UIShoppingMallWindow)ToLua.CheckObject(L, 1, typeof(UIShoppingMallWindow));
			uIShoppingMallWindow.InitPlayerInfo();
			// Returning 0 tells Lua that the call produces no results.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int UpdateMoney(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UIShoppingMallWindow uIShoppingMallWindow = (UIShoppingMallWindow)ToLua.CheckObject(L, 1, typeof(UIShoppingMallWindow));
			uIShoppingMallWindow.UpdateMoney();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RefreshShopItemList(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UIShoppingMallWindow uIShoppingMallWindow = (UIShoppingMallWindow)ToLua.CheckObject(L, 1, typeof(UIShoppingMallWindow));
			uIShoppingMallWindow.RefreshShopItemList();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CheckWear(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UIShoppingMallWindow uIShoppingMallWindow = (UIShoppingMallWindow)ToLua.CheckObject(L, 1, typeof(UIShoppingMallWindow));
			uIShoppingMallWindow.CheckWear();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int UpdateWeared(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UIShoppingMallWindow uIShoppingMallWindow = (UIShoppingMallWindow)ToLua.CheckObject(L, 1, typeof(UIShoppingMallWindow));
			uIShoppingMallWindow.UpdateWeared();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetWear(IntPtr L)
	{
		try
		{
			// Three slots are expected: the instance, a numeric index and a DB_Item.
			ToLua.CheckArgsCount(L, 3);
			UIShoppingMallWindow uIShoppingMallWindow = (UIShoppingMallWindow)ToLua.CheckObject(L, 1, typeof(UIShoppingMallWindow));
			// luaL_checknumber yields a double and the cast truncates toward zero, so 2.7 becomes
			// 2 and -1.5 becomes -1. A non-number raises a Lua error.
			int index = (int)LuaDLL.luaL_checknumber(L, 2);
			// The third argument must be a DB_Item, or CheckObject raises a Lua error before
			// SetWear runs.
			DB_Item item = (DB_Item)ToLua.CheckObject(L, 3, typeof(DB_Item));
			uIShoppingMallWindow.SetWear(index, item);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetShowFilter(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UIShoppingMallWindow uIShoppingMallWindow = (UIShoppingMallWindow)ToLua.CheckObject(L, 1, typeof(UIShoppingMallWindow));
			// This follows the same truncation rule as SetWear's index, so passing 3.9 calls
			// SetShowFilter(3).
			int index = (int)LuaDLL.luaL_checknumber(L, 2);
			uIShoppingMallWindow.SetShowFilter(index);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ResetTurn(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UIShoppingMallWindow uIShoppingMallWindow = (UIShoppingMallWindow)ToLua.CheckObject(L, 1, typeof(UIShoppingMallWindow));
			uIShoppingMallWindow.ResetTurn();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Show(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UIShoppingMallWindow uIShoppingMallWindow = (UIShoppingMallWindow)ToLua.CheckObject(L, 1, typeof(UIShoppingMallWindow));
			uIShoppingMallWindow.Show();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Hide(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UIShoppingMallWindow uIShoppingMallWindow = (UIShoppingMallWindow)ToLua.CheckObject(L, 1, typeof(UIShoppingMallWindow));
			uIShoppingMallWindow.Hide();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RefreshCollectShop(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UIShoppingMallWindow uIShoppingMallWindow = (UIShoppingMallWindow)ToLua.CheckObject(L, 1, typeof(UIShoppingMallWindow));
			uIShoppingMallWindow.RefreshCollectShop();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowShopItem(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UIShoppingMallWindow uIShoppingMallWindow = (UIShoppingMallWindow)ToLua.CheckObject(L, 1, typeof(UIShoppingMallWindow));
			// The index is truncated from a Lua number before ShowShopItem receives it.
			int index = (int)LuaDLL.luaL_checknumber(L, 2);
			uIShoppingMallWindow.ShowShopItem(index);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowMainTitleItem(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UIShoppingMallWindow uIShoppingMallWindow = (UIShoppingMallWindow)ToLua.CheckObject(L, 1, typeof(UIShoppingMallWindow));
			uIShoppingMallWindow.ShowMainTitleItem();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowItemTitleItem(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UIShoppingMallWindow uIShoppingMallWindow = (UIShoppingMallWindow)ToLua.CheckObject(L, 1, typeof(UIShoppingMallWindow));
			// The index is truncated the same way before ShowItemTitleItem receives it.
			int index = (int)LuaDLL.luaL_checknumber(L, 2);
			uIShoppingMallWindow.ShowItemTitleItem(index);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetShopSuitItems(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UIShoppingMallWindow uIShoppingMallWindow = (UIShoppingMallWindow)ToLua.CheckObject(L, 1, typeof(UIShoppingMallWindow));
			// SetShopSuitItems receives the truncated index.
			int index = (int)LuaDLL.luaL_checknumber(L, 2);
			uIShoppingMallWindow.SetShopSuitItems(index);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// ToObject does no type check of its own. A value that is not a UnityEngine.Object
			// fails the cast, and the catch below reports it as a Lua error.
			UnityEngine.Object lhs = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object rhs = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// This uses UnityEngine.Object's overloaded ==, so a destroyed object compares equal
			// to null even though its wrapper still exists.
			bool o = lhs == rhs;
			LuaDLL.lua_pushboolean(L, o);
			// Exactly one boolean is pushed, so the function returns 1.
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_cart(IntPtr L)
	{
		// obj is declared outside the try so the catch can tell a nil receiver from other
		// failures. If slot 1 is nil, obj stays null and reading .cart throws, so the catch
		// reports "attempt to index cart on a nil value" instead of a bare null-reference message.
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIShoppingMallWindow uIShoppingMallWindow = (UIShoppingMallWindow)obj;
			UIAvatarItemCart cart = uIShoppingMallWindow.cart;
			// ToLua.Push wraps the component as Lua userdata, and the function returns 1 for that
			// single result.
			ToLua.Push(L, cart);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index cart on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_dragPanel(IntPtr L)
	{
		object obj = null;
		try
		{
			// The same nil-receiver handling as get_cart applies here and in every instance getter
			// and setter below.
			obj = ToLua.ToObject(L, 1);
			UIShoppingMallWindow uIShoppingMallWindow = (UIShoppingMallWindow)obj;
			InfinityGridLayoutGroup dragPanel = uIShoppingMallWindow.dragPanel;
			ToLua.Push(L, dragPanel);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index dragPanel on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_m_BuyAllButton(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIShoppingMallWindow uIShoppingMallWindow = (UIShoppingMallWindow)obj;
			UnityEngine.UI.Button m_BuyAllButton = uIShoppingMallWindow.m_BuyAllButton;
			ToLua.Push(L, m_BuyAllButton);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index m_BuyAllButton on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsBag(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIShoppingMallWindow uIShoppingMallWindow = (UIShoppingMallWindow)obj;
			bool isBag = uIShoppingMallWindow.IsBag;
			// The bool is pushed as a native Lua boolean, not as userdata.
			LuaDLL.lua_pushboolean(L, isBag);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index IsBag on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_m_CheckItemState(IntPtr L)
	{
		try
		{
			// The field is static, so no receiver is read from the stack and the catch has no
			// nil-receiver message to give.
			LuaDLL.lua_pushboolean(L, UIShoppingMallWindow.m_CheckItemState);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_m_MainTitleIndex(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIShoppingMallWindow uIShoppingMallWindow = (UIShoppingMallWindow)obj;
			int m_MainTitleIndex = uIShoppingMallWindow.m_MainTitleIndex;
			// The int is pushed as a Lua integer, so Lua code reads a whole number.
			LuaDLL.lua_pushinteger(L, m_MainTitleIndex);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index m_MainTitleIndex on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_m_ItemTitleIndex(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIShoppingMallWindow uIShoppingMallWindow = (UIShoppingMallWindow)obj;
			int m_ItemTitleIndex = uIShoppingMallWindow.m_ItemTitleIndex;
			LuaDLL.lua_pushinteger(L, m_ItemTitleIndex);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index m_ItemTitleIndex on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_cart(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIShoppingMallWindow uIShoppingMallWindow = (UIShoppingMallWindow)obj;
			// CheckUnityObject raises a Lua error unless slot 2 holds a UIAvatarItemCart, so a
			// wrongly typed value is never assigned.
			UIAvatarItemCart cart = (UIAvatarItemCart)ToLua.CheckUnityObject(L, 2, typeof(UIAvatarItemCart));
			uIShoppingMallWindow.cart = cart;
			// Setters return 0 because an assignment gives Lua nothing back.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index cart on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_dragPanel(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIShoppingMallWindow uIShoppingMallWindow = (UIShoppingMallWindow)obj;
			// Slot 2 must hold an InfinityGridLayoutGroup, checked the same way as in set_cart.
			InfinityGridLayoutGroup dragPanel = (InfinityGridLayoutGroup)ToLua.CheckUnityObject(L, 2, typeof(InfinityGridLayoutGroup));
			uIShoppingMallWindow.dragPanel = dragPanel;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index dragPanel on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_m_BuyAllButton(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIShoppingMallWindow uIShoppingMallWindow = (UIShoppingMallWindow)obj;
			// Slot 2 must hold a Button, checked the same way as in set_cart.
			UnityEngine.UI.Button m_BuyAllButton = (UnityEngine.UI.Button)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.UI.Button));
			uIShoppingMallWindow.m_BuyAllButton = m_BuyAllButton;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index m_BuyAllButton on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_IsBag(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIShoppingMallWindow uIShoppingMallWindow = (UIShoppingMallWindow)obj;
			// luaL_checkboolean accepts only a boolean in slot 2, so Lua code must assign true or
			// false.
			bool isBag = LuaDLL.luaL_checkboolean(L, 2);
			uIShoppingMallWindow.IsBag = isBag;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index IsBag on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_m_CheckItemState(IntPtr L)
	{
		try
		{
			// The value is still read from slot 2 because Lua puts the indexed object in slot 1
			// during an assignment. That slot is ignored here because the field is static.
			bool m_CheckItemState = LuaDLL.luaL_checkboolean(L, 2);
			UIShoppingMallWindow.m_CheckItemState = m_CheckItemState;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_m_MainTitleIndex(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIShoppingMallWindow uIShoppingMallWindow = (UIShoppingMallWindow)obj;
			// The assigned Lua number is truncated toward zero, so setting 4.8 stores 4.
			int m_MainTitleIndex = (int)LuaDLL.luaL_checknumber(L, 2);
			uIShoppingMallWindow.m_MainTitleIndex = m_MainTitleIndex;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index m_MainTitleIndex on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_m_ItemTitleIndex(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			UIShoppingMallWindow uIShoppingMallWindow = (UIShoppingMallWindow)obj;
			// This is truncated the same way as m_MainTitleIndex before it is stored.
			int m_ItemTitleIndex = (int)LuaDLL.luaL_checknumber(L, 2);
			uIShoppingMallWindow.m_ItemTitleIndex = m_ItemTitleIndex;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index m_ItemTitleIndex on a nil value" : e.Message);
		}
	}
}

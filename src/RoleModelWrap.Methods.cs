/*
 * Exposes the members of RoleModel to Lua as static callbacks that each take only the Lua state
 * pointer. Every callback finds the RoleModel in stack slot 1 and its arguments in the slots after
 * it, converts those values to C# types, calls the matching RoleModel member, pushes any result,
 * and returns how many values it pushed. Members with several C# overloads pick one by the stack
 * height instead of a fixed count check. Any C# exception thrown along the way is caught and
 * handed to toluaL_exception, so it becomes a Lua error instead of unwinding into native Lua code.
 * Field and property accessors near the end follow one shared pattern whose error text tells a nil
 * object apart from other failures.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

public partial class RoleModelWrap
{
	/// <summary>
	/// Called from Lua with colon syntax, obj:ParseWeaponProto(a, b) puts the RoleModel in slot 1
	/// and the two strings in slots 2 and 3, so the expected count of 3 includes the object itself.
	/// The MonoPInvokeCallback attribute lets native Lua code call this static method when the
	/// runtime compiles ahead of time, which is why every entry point in this class is static and
	/// takes only the state pointer.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ParseWeaponProto(IntPtr L)
	{
		try
		{
			// CheckArgsCount compares the whole stack height with 3 before any slot is read. A dot
			// call such as obj.ParseWeaponProto(a, b) leaves out the object, gives a height of 2,
			// and is rejected here; the catch below turns that into a Lua error.
			ToLua.CheckArgsCount(L, 3);
			// Slot 1 must be a RoleModel; any other value fails this check, so RoleModel code
			// never runs with a wrong receiver.
			RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			// Both strings are read before the forward, so a bad value in slot 3 is reported
			// without RoleModel having done any work.
			string arg0 = ToLua.CheckString(L, 2);
			string arg1 = ToLua.CheckString(L, 3);
			obj.ParseWeaponProto(arg0, arg1);
			// Returning 0 tells Lua that no results were pushed, so a Lua caller that assigns the
			// result gets nil.
			return 0;
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// Same two-string shape as ParseWeaponProto, differing only in the RoleModel member it calls;
	/// ParseConfig and ParseExpConfig below share it too, so a change to how these strings are
	/// checked should be made in all four.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ParseWeaponConfig(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			string arg0 = ToLua.CheckString(L, 2);
			string arg1 = ToLua.CheckString(L, 3);
			// Slot 2 becomes the first C# argument and slot 3 the second, so swapping the strings
			// in Lua swaps them here.
			obj.ParseWeaponConfig(arg0, arg1);
			return 0;
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// Takes two strings after the object, three slots in total; with fewer or more the count check
	/// fails before either string is read.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ParseConfig(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			string arg0 = ToLua.CheckString(L, 2);
			string arg1 = ToLua.CheckString(L, 3);
			obj.ParseConfig(arg0, arg1);
			return 0;
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// Same stack layout as the other Parse callbacks: object, then two strings, and no result.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ParseExpConfig(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			string arg0 = ToLua.CheckString(L, 2);
			string arg1 = ToLua.CheckString(L, 3);
			obj.ParseExpConfig(arg0, arg1);
			return 0;
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// Takes five numbers after the object, six slots in all. Each luaL_checknumber yields a double
	/// that the int cast truncates toward zero: 12.9 becomes 12 and -3.5 becomes -3, so a
	/// fractional value from Lua loses its fraction without any error.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int InitUserInfo(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 6);
			RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			// A number far beyond the int range has no meaningful int result from this unchecked
			// cast, so values from Lua are expected to stay inside int range.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			int arg1 = (int)LuaDLL.luaL_checknumber(L, 3);
			int arg2 = (int)LuaDLL.luaL_checknumber(L, 4);
			int arg3 = (int)LuaDLL.luaL_checknumber(L, 5);
			int arg4 = (int)LuaDLL.luaL_checknumber(L, 6);
			// The five ints are passed in stack order, slot 2 first, matching the C# parameter
			// order of InitUserInfo.
			obj.InitUserInfo(arg0, arg1, arg2, arg3, arg4);
			return 0;
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// Two slots: the object and one number, truncated to int, so 7.0 and 7.99 both arrive as 7.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int UpdatePlayerTitle(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.UpdatePlayerTitle(arg0);
			return 0;
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// Mixed types: slot 2 is narrowed from double to float and slot 3 is truncated to int. The
	/// float cast rounds to the nearest float, so 0.1 arrives as about 0.100000001, while the int
	/// cast simply drops the fraction, so 2.6 arrives as 2.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int UpdateBolletTime(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			int arg1 = (int)LuaDLL.luaL_checknumber(L, 3);
			obj.UpdateBolletTime(arg0, arg1);
			return 0;
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// Same float-then-int pair as UpdateBolletTime; a Lua call obj:UpdateATKDis(1.5, 3) passes
	/// 1.5f and 3.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int UpdateATKDis(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			int arg1 = (int)LuaDLL.luaL_checknumber(L, 3);
			obj.UpdateATKDis(arg0, arg1);
			return 0;
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// Same float-then-int stack layout as UpdateATKDis, three slots counting the object.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int UpdateSkillDis(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			int arg1 = (int)LuaDLL.luaL_checknumber(L, 3);
			obj.UpdateSkillDis(arg0, arg1);
			return 0;
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// Both arguments are floats here, unlike the float and int pair of the distance updates; whole
	/// numbers such as 3 from Lua still pass because luaL_checknumber accepts any Lua number.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int UpdateAtkEnergyUp(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			float arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
			obj.UpdateAtkEnergyUp(arg0, arg1);
			return 0;
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// Float and float, like UpdateAtkEnergyUp; each double is narrowed to float before the call.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int UpdateSkillEnergyUp(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			float arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
			obj.UpdateSkillEnergyUp(arg0, arg1);
			return 0;
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// Two numbers then a string: slots 2 and 3 are truncated to int and slot 4 must be a string,
	/// four slots in total.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int InitWeaponData(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 4);
			RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			int arg1 = (int)LuaDLL.luaL_checknumber(L, 3);
			// The string comes last, so obj:InitWeaponData(10, 2, "x") is valid while putting the
			// string first fails the number check on slot 2.
			string arg2 = ToLua.CheckString(L, 4);
			obj.InitWeaponData(arg0, arg1, arg2);
			return 0;
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// Same int, int, string layout as InitWeaponData, with no result pushed.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int InitSkinData(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 4);
			RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			int arg1 = (int)LuaDLL.luaL_checknumber(L, 3);
			string arg2 = ToLua.CheckString(L, 4);
			obj.InitSkinData(arg0, arg1, arg2);
			return 0;
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// Takes only the object, so any extra value, as in obj:InitAvatar(true), raises the stack
	/// height to 2 and fails the count check.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int InitAvatar(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			obj.InitAvatar();
			return 0;
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// Object only, like InitAvatar; returns nothing to Lua.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int InitAvatarForShop(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			obj.InitAvatarForShop();
			return 0;
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// Takes the item object itself from slot 2, where AddAvatarItemByID below takes a numeric id;
	/// the DB_Item type check happens here before RoleModel is called.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AddAvatarItem(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			DB_Item arg0 = (DB_Item)ToLua.CheckObject(L, 2, typeof(DB_Item));
			obj.AddAvatarItem(arg0);
			return 0;
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// Two numbers after the object, both truncated to int before the forward.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int RenewAvatarItem(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			int arg1 = (int)LuaDLL.luaL_checknumber(L, 3);
			obj.RenewAvatarItem(arg0, arg1);
			return 0;
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// The result is a C# long and is passed whole to tolua_pushint64 instead of the int-typed
	/// pushes used elsewhere in this class, so a value above 2147483647 is not narrowed by this
	/// wrapper. Returning 1 reports the single pushed value.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetAvatarItemExpire(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			long o = obj.GetAvatarItemExpire(arg0);
			LuaDLL.tolua_pushint64(L, o);
			return 1;
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// One number after the object, truncated to int; no result is pushed.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AddAvatarItemByID(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.AddAvatarItemByID(arg0);
			return 0;
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// Overloaded: instead of a fixed count check it reads the stack height and picks the C#
	/// overload from it. Height 2, the object plus one id, calls the one-int form; height 3 calls
	/// the two-int form; any other height, such as 1 for a call with no id, raises the
	/// invalid-arguments error.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int HasAvatarItem(IntPtr L)
	{
		try
		{
			// lua_gettop counts every slot including the object, so obj:HasAvatarItem(5, 1) gives
			// 3 and takes the second branch.
			int count = LuaDLL.lua_gettop(L);

			if (count == 2)
			{
				RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
				int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
				bool o = obj.HasAvatarItem(arg0);
				// Exactly one boolean is pushed, which is why this branch returns 1; the Lua
				// caller receives true or false.
				LuaDLL.lua_pushboolean(L, o);
				return 1;
			}
			else if (count == 3)
			{
				RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
				int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
				int arg1 = (int)LuaDLL.luaL_checknumber(L, 3);
				bool o = obj.HasAvatarItem(arg0, arg1);
				LuaDLL.lua_pushboolean(L, o);
				return 1;
			}
			else
			{
				// Reached only for heights other than 2 or 3; the message names the method so the
				// Lua error shows which binding rejected the call.
				return LuaDLL.luaL_throw(L, "invalid arguments to method: RoleModel.HasAvatarItem");
			}
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// Two ints in, one boolean out; three slots are required counting the object.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ChangeAvatarItem(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			int arg1 = (int)LuaDLL.luaL_checknumber(L, 3);
			bool o = obj.ChangeAvatarItem(arg0, arg1);
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// The int result is pushed with lua_pushinteger and returned as a single value.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetInitAvatarItem(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			int o = obj.GetInitAvatarItem(arg0);
			LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// One int key in, one boolean out, pushed with lua_pushboolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IsExpiredItem(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			bool o = obj.IsExpiredItem(arg0);
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// Same int-to-boolean shape as IsExpiredItem, with its own RoleModel member.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IsRenewItem(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			bool o = obj.IsRenewItem(arg0);
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// Takes only the object and returns one value: the List&lt;int&gt; from RoleModel goes through
	/// ToLua.PushObject, the general object push, with no per-element conversion in this wrapper.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetExpiredFittingItems(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			List<int> o = obj.GetExpiredFittingItems();
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// Object-only call returning a List&lt;int&gt; through PushObject, the same way as
	/// GetExpiredFittingItems.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetAvatar(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			List<int> o = obj.GetAvatar();
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// Same object-only, one-list-result shape as GetAvatar.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetFittingAvatarItem(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			List<int> o = obj.GetFittingAvatarItem();
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// Same shape as GetFittingAvatarItem; one list is pushed and 1 is returned.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetRenewFittingAvatarItem(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			List<int> o = obj.GetRenewFittingAvatarItem();
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// Takes a List&lt;DB_Item&gt; from slot 2 and a number from slot 3 and pushes back another
	/// List&lt;DB_Item&gt;. Slot 2 must already be a C# List of that exact element type for
	/// CheckObject to accept it.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetPurchasedItems(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			List<DB_Item> arg0 = (List<DB_Item>)ToLua.CheckObject(L, 2, typeof(List<DB_Item>));
			int arg1 = (int)LuaDLL.luaL_checknumber(L, 3);
			List<DB_Item> o = obj.GetPurchasedItems(arg0, arg1);
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// Looks up by one int key and pushes the RoleLvVo object RoleModel returns; this wrapper adds
	/// no check of its own on the returned value, so whatever RoleModel gives, null included, goes
	/// straight to PushObject.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetRoleLvVo(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			RoleLvVo o = obj.GetRoleLvVo(arg0);
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// Same int-key lookup shape as GetRoleLvVo, returning a RoleSoundVo.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetRoleSoundVo(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			RoleSoundVo o = obj.GetRoleSoundVo(arg0);
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// Int key in, RoleProtoVo out, pushed as one object.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetRoleProtoVo(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			RoleProtoVo o = obj.GetRoleProtoVo(arg0);
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// Returns the same RoleProtoVo type as GetRoleProtoVo and pushes it the same way; only the
	/// RoleModel member called differs.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetWeaponProtoVo(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			RoleProtoVo o = obj.GetWeaponProtoVo(arg0);
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// Int key in, WeaponNewVo out; two slots are required.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetWeaponNewVo(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			WeaponNewVo o = obj.GetWeaponNewVo(arg0);
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// Object only; the List&lt;RoleProtoVo&gt; result is pushed as a single value.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetProtoList(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			List<RoleProtoVo> o = obj.GetProtoList();
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// Another RoleProtoVo lookup by one int, this time through GetRoleProtoVoByOrderId.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetRoleProtoVoByOrderId(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			RoleProtoVo o = obj.GetRoleProtoVoByOrderId(arg0);
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// Int key in, Proto_p_human_avatar_info out, pushed as one object.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetAvatarInfoById(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			Proto_p_human_avatar_info o = obj.GetAvatarInfoById(arg0);
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// Three overloads chosen by stack height: 6 slots pass five ints, 7 slots pass six, 8 slots
	/// pass seven. For example obj:SetAvatarInfo(1, 2, 3, 4, 5, 6) has height 7 and calls the
	/// six-argument form. Every branch pushes the returned Proto_p_human_avatar_info and returns 1.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetAvatarInfo(IntPtr L)
	{
		try
		{
			// The height is read once, and each branch then reads its slots one by one, so slot
			// order must match the C# parameter order in every branch.
			int count = LuaDLL.lua_gettop(L);

			if (count == 6)
			{
				RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
				int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
				int arg1 = (int)LuaDLL.luaL_checknumber(L, 3);
				int arg2 = (int)LuaDLL.luaL_checknumber(L, 4);
				int arg3 = (int)LuaDLL.luaL_checknumber(L, 5);
				int arg4 = (int)LuaDLL.luaL_checknumber(L, 6);
				Proto_p_human_avatar_info o = obj.SetAvatarInfo(arg0, arg1, arg2, arg3, arg4);
				ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 7)
			{
				RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
				int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
				int arg1 = (int)LuaDLL.luaL_checknumber(L, 3);
				int arg2 = (int)LuaDLL.luaL_checknumber(L, 4);
				int arg3 = (int)LuaDLL.luaL_checknumber(L, 5);
				int arg4 = (int)LuaDLL.luaL_checknumber(L, 6);
				int arg5 = (int)LuaDLL.luaL_checknumber(L, 7);
				Proto_p_human_avatar_info o = obj.SetAvatarInfo(arg0, arg1, arg2, arg3, arg4, arg5);
				ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 8)
			{
				RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
				int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
				int arg1 = (int)LuaDLL.luaL_checknumber(L, 3);
				int arg2 = (int)LuaDLL.luaL_checknumber(L, 4);
				int arg3 = (int)LuaDLL.luaL_checknumber(L, 5);
				int arg4 = (int)LuaDLL.luaL_checknumber(L, 6);
				int arg5 = (int)LuaDLL.luaL_checknumber(L, 7);
				int arg6 = (int)LuaDLL.luaL_checknumber(L, 8);
				Proto_p_human_avatar_info o = obj.SetAvatarInfo(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
				ToLua.PushObject(L, o);
				return 1;
			}
			else
			{
				// Heights below 6 or above 8 end here, since no C# overload takes that many
				// arguments.
				return LuaDLL.luaL_throw(L, "invalid arguments to method: RoleModel.SetAvatarInfo");
			}
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// Two ints in, a RoleAttributeVo object out; three slots in total.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetAttributeVo(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			int arg1 = (int)LuaDLL.luaL_checknumber(L, 3);
			RoleAttributeVo o = obj.GetAttributeVo(arg0, arg1);
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// Two ints in, a RoleLevelAttrVo out. GetRoleLvAttributeVo below has the same signature and
	/// result type, so a Lua caller chooses between them by name only.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetRoleLvAttributeVoNew(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			int arg1 = (int)LuaDLL.luaL_checknumber(L, 3);
			RoleLevelAttrVo o = obj.GetRoleLvAttributeVoNew(arg0, arg1);
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// Same int, int to RoleLevelAttrVo shape as GetRoleLvAttributeVoNew.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetRoleLvAttributeVo(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			int arg1 = (int)LuaDLL.luaL_checknumber(L, 3);
			RoleLevelAttrVo o = obj.GetRoleLvAttributeVo(arg0, arg1);
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// Three ints after the object, four slots in total, and one int result pushed with
	/// lua_pushinteger.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetWeaponLevSkill(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 4);
			RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			int arg1 = (int)LuaDLL.luaL_checknumber(L, 3);
			int arg2 = (int)LuaDLL.luaL_checknumber(L, 4);
			int o = obj.GetWeaponLevSkill(arg0, arg1, arg2);
			LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// Same three-int, one-int-result shape as GetWeaponLevSkill.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetWeaponLevSkillNew(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 4);
			RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			int arg1 = (int)LuaDLL.luaL_checknumber(L, 3);
			int arg2 = (int)LuaDLL.luaL_checknumber(L, 4);
			int o = obj.GetWeaponLevSkillNew(arg0, arg1, arg2);
			LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// Three ints in, one int out, like the weapon-level variants above.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetRoleLevAttrSkill(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 4);
			RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			int arg1 = (int)LuaDLL.luaL_checknumber(L, 3);
			int arg2 = (int)LuaDLL.luaL_checknumber(L, 4);
			int o = obj.GetRoleLevAttrSkill(arg0, arg1, arg2);
			LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// Same shape as GetRoleLevAttrSkill; each argument is truncated to int, so 4.8 arrives as 4.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetRoleLevAttrSkillNew(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 4);
			RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			int arg1 = (int)LuaDLL.luaL_checknumber(L, 3);
			int arg2 = (int)LuaDLL.luaL_checknumber(L, 4);
			int o = obj.GetRoleLevAttrSkillNew(arg0, arg1, arg2);
			LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// Object only; the List&lt;int&gt; result is pushed as one value.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetAllRoleSkillNew(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			List<int> o = obj.GetAllRoleSkillNew();
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// Same object-only, List&lt;int&gt; result shape as GetAllRoleSkillNew.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetAllRoleSkill(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			List<int> o = obj.GetAllRoleSkill();
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// Object only, List&lt;int&gt; result, pushed through PushObject.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetPreLoadRoleSkill(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			List<int> o = obj.GetPreLoadRoleSkill();
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// One int key in, a RoleExpVo object out.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetRoleExpConfig(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			RoleExpVo o = obj.GetRoleExpConfig(arg0);
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// One int in, one int out, pushed with lua_pushinteger.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetIconById(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			int o = obj.GetIconById(arg0);
			LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// Int key in, CarrierVo out, two slots required.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetCarrierVo(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			CarrierVo o = obj.GetCarrierVo(arg0);
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// Int key in, BattleLevelVo out, pushed as one object.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetBattleLevelVo(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			BattleLevelVo o = obj.GetBattleLevelVo(arg0);
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// Two overloads chosen by stack height. Height 2 passes a Proto_S2C_Login_RoleBaseInfo object;
	/// height 8 passes seven values in this order: three ints, a SprotoType.Position object in slot
	/// 5, an int, a string in slot 7 and a final int. Heights 3 to 7 and above 8 raise the
	/// invalid-arguments error.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int InitRoleInfo(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 2)
			{
				RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
				// Slot 2 must be the Proto_S2C_Login_RoleBaseInfo object itself; any other type
				// fails CheckObject before RoleModel is called.
				Proto_S2C_Login_RoleBaseInfo arg0 = (Proto_S2C_Login_RoleBaseInfo)ToLua.CheckObject(L, 2, typeof(Proto_S2C_Login_RoleBaseInfo));
				obj.InitRoleInfo(arg0);
				return 0;
			}
			else if (count == 8)
			{
				RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
				int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
				int arg1 = (int)LuaDLL.luaL_checknumber(L, 3);
				int arg2 = (int)LuaDLL.luaL_checknumber(L, 4);
				// Slot 5 must be a SprotoType.Position object, not numbers; a plain number here
				// fails the type check and the whole call errors before any RoleModel code runs.
				SprotoType.Position arg3 = (SprotoType.Position)ToLua.CheckObject(L, 5, typeof(SprotoType.Position));
				int arg4 = (int)LuaDLL.luaL_checknumber(L, 6);
				// Slot 7 must be a string, between the int in slot 6 and the int in slot 8.
				string arg5 = ToLua.CheckString(L, 7);
				int arg6 = (int)LuaDLL.luaL_checknumber(L, 8);
				obj.InitRoleInfo(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: RoleModel.InitRoleInfo");
			}
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// Takes a SprotoType.Position object from slot 2 and a number from slot 3, three slots in
	/// total.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int InitRoleInfoNew(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			SprotoType.Position arg0 = (SprotoType.Position)ToLua.CheckObject(L, 2, typeof(SprotoType.Position));
			int arg1 = (int)LuaDLL.luaL_checknumber(L, 3);
			obj.InitRoleInfoNew(arg0, arg1);
			return 0;
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// Slot 2 must hold a Proto_S2C_Scene_Enter_scene object; nothing is pushed back.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int EnterSceneInfo(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			Proto_S2C_Scene_Enter_scene arg0 = (Proto_S2C_Scene_Enter_scene)ToLua.CheckObject(L, 2, typeof(Proto_S2C_Scene_Enter_scene));
			obj.EnterSceneInfo(arg0);
			return 0;
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// Object only; any extra argument fails the count check.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int InitRoleAttr(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			obj.InitRoleAttr();
			return 0;
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// One int in, one boolean out.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IsSkillOpen(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			bool o = obj.IsSkillOpen(arg0);
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// Same int-to-boolean shape as IsSkillOpen.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IsCharOpen(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			bool o = obj.IsCharOpen(arg0);
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// Object only, no result.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int TryGetNewToken(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			obj.TryGetNewToken();
			return 0;
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// Two overloads by height: 2 passes one boolean, 3 passes a boolean and a string.
	/// obj:ShowLoadingMask(true, "x") has height 3 and takes the second branch; a call with no flag
	/// has height 1 and errors.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ShowLoadingMask(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 2)
			{
				RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
				// luaL_checkboolean checks slot 2 as a boolean before it is passed on.
				bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
				obj.ShowLoadingMask(arg0);
				return 0;
			}
			else if (count == 3)
			{
				RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
				bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
				string arg1 = ToLua.CheckString(L, 3);
				obj.ShowLoadingMask(arg0, arg1);
				return 0;
			}
			else
			{
				// Heights other than 2 or 3 end here.
				return LuaDLL.luaL_throw(L, "invalid arguments to method: RoleModel.ShowLoadingMask");
			}
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// An int key in slot 2 and a float value in slot 3: obj:UpdateRoleAttr(3.7, 1.5) passes 3 and
	/// 1.5f, since the key is truncated while the value keeps its fraction.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int UpdateRoleAttr(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			float arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
			obj.UpdateRoleAttr(arg0, arg1);
			return 0;
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// The float result is widened to double by lua_pushnumber, so a stored 0.1f reaches Lua as
	/// about 0.10000000149, not exactly 0.1.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetAttrFinal(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			float o = obj.GetAttrFinal(arg0);
			LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// Int key in, float out, pushed with lua_pushnumber like GetAttrFinal.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetAttrFix(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			float o = obj.GetAttrFix(arg0);
			LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// Same int-to-float shape as GetAttrFix.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetAttrPer(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			float o = obj.GetAttrPer(arg0);
			LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// Same int-to-float shape as GetAttrPer.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetAttrFactor(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			float o = obj.GetAttrFactor(arg0);
			LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// One int in; the returned List&lt;Proto_detailItemInfo&gt; is pushed as a single value.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetBagItemsById(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			List<Proto_detailItemInfo> o = obj.GetBagItemsById(arg0);
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// One int in, one int out through lua_pushinteger.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetBagItemNumById(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			int o = obj.GetBagItemNumById(arg0);
			LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// One int in; the Proto_detailItemInfo result is pushed as one object.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetEquip(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			Proto_detailItemInfo o = obj.GetEquip(arg0);
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// One int in, one int out.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetEquipItemNumById(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			int o = obj.GetEquipItemNumById(arg0);
			LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// Object only; the List&lt;int&gt; result is pushed as one value.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetMyPraiseList(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			List<int> o = obj.GetMyPraiseList();
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// The lowercase name is kept as it is because this callback calls RoleModel.isInMyPraiseList
	/// by that exact name; one int in, one boolean out.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int isInMyPraiseList(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			bool o = obj.isInMyPraiseList(arg0);
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// Only forwards to RoleModel.Destruct; the wrapper neither pops the object nor clears any Lua
	/// reference to it.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Destruct(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			obj.Destruct();
			return 0;
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// Two overloads by height: 1 calls the parameterless form, 2 passes one int. Any other height
	/// errors.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ShowBulletNextDay(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
				// With height 1 no slot beyond the object is read, so obj:ShowBulletNextDay()
				// reaches here.
				obj.ShowBulletNextDay();
				return 0;
			}
			else if (count == 2)
			{
				RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
				int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
				obj.ShowBulletNextDay(arg0);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: RoleModel.ShowBulletNextDay");
			}
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// One int after the object, no result.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ShowGetSkill(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.ShowGetSkill(arg0);
			return 0;
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// Same one-int, no-result shape as ShowGetSkill.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ShowGetChar(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.ShowGetChar(arg0);
			return 0;
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// Same height-1 or height-2 dispatch as ShowBulletNextDay.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ShowWarningNextDay(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 1)
			{
				RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
				obj.ShowWarningNextDay();
				return 0;
			}
			else if (count == 2)
			{
				RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
				int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
				obj.ShowWarningNextDay(arg0);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: RoleModel.ShowWarningNextDay");
			}
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// One boolean after the object; the matching autoAimMode accessor further down is bound only
	/// as a getter, so Lua changes the mode through this call.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetAutoAimMode(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.SetAutoAimMode(arg0);
			return 0;
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// Accepts either a Lua function or an existing KongjianPanel.CALLBACK delegate object in slot
	/// 2 and gives RoleModel a C# delegate in both cases.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetCameraCallBack(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			RoleModel obj = (RoleModel)ToLua.CheckObject(L, 1, typeof(RoleModel));
			// Starts as null and is always overwritten by one of the two branches below.
			KongjianPanel.CALLBACK arg0 = null;
			// lua_type inspects slot 2 without converting it, and its type decides which
			// conversion path applies.
			LuaTypes funcType2 = LuaDLL.lua_type(L, 2);

			if (funcType2 != LuaTypes.LUA_TFUNCTION)
			{
				// Any value that is not a Lua function must already be a KongjianPanel.CALLBACK
				// delegate object, or CheckObject fails.
				arg0 = (KongjianPanel.CALLBACK)ToLua.CheckObject(L, 2, typeof(KongjianPanel.CALLBACK));
			}
			else
			{
				// A Lua function is taken as a LuaFunction and wrapped by DelegateFactory, so
				// RoleModel receives an ordinary C# delegate that calls back into Lua when
				// invoked.
				LuaFunction func = ToLua.CheckLuaFunction(L, 2);
				// The as cast yields null instead of throwing if the factory returns a delegate of
				// another type.
				arg0 = DelegateFactory.CreateDelegate(typeof(KongjianPanel.CALLBACK), func) as KongjianPanel.CALLBACK;
			}

			obj.SetCameraCallBack(arg0);
			return 0;
		}
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
	}

	/// <summary>
	/// Accessors share one pattern. o starts as null and is filled from slot 1 by ToObject, with no
	/// type check until the cast. If ToObject yields null, the member access throws and the catch
	/// reports "attempt to index m_EnterPosX on a nil value"; if slot 1 held some other type, the
	/// cast throws and the catch passes on that exception's message instead.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_m_EnterPosX(IntPtr L)
	{
		// Declared outside the try so the catch can see whether the object was obtained.
		object o = null;
		// The float field is widened to double by lua_pushnumber; returning 1 reports the one
		// pushed value.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; float ret = obj.m_EnterPosX; LuaDLL.lua_pushnumber(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_EnterPosX on a nil value" : e.Message); }
	}

	/// <summary>
	/// Setters read the object from slot 1 and the new value from slot 2 and return 0. An
	/// assignment obj.m_EnterPosX = 2.5 in Lua arrives with 2.5 in slot 2 and stores 2.5f.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_m_EnterPosX(IntPtr L)
	{
		object o = null;
		// The value is read before the assignment, so a non-number in slot 2 throws and leaves the
		// field unchanged.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; float arg0 = (float)LuaDLL.luaL_checknumber(L, 2); obj.m_EnterPosX = arg0; return 0; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_EnterPosX on a nil value" : e.Message); }
	}

	/// <summary>
	/// Same float getter pattern as m_EnterPosX.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_m_EnterPosY(IntPtr L)
	{
		object o = null;
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; float ret = obj.m_EnterPosY; LuaDLL.lua_pushnumber(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_EnterPosY on a nil value" : e.Message); }
	}

	/// <summary>
	/// Float setter, same slot layout as set_m_EnterPosX.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_m_EnterPosY(IntPtr L)
	{
		object o = null;
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; float arg0 = (float)LuaDLL.luaL_checknumber(L, 2); obj.m_EnterPosY = arg0; return 0; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_EnterPosY on a nil value" : e.Message); }
	}

	/// <summary>
	/// Same float getter pattern as m_EnterPosX.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_m_EnterPosZ(IntPtr L)
	{
		object o = null;
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; float ret = obj.m_EnterPosZ; LuaDLL.lua_pushnumber(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_EnterPosZ on a nil value" : e.Message); }
	}

	/// <summary>
	/// Float setter; a Lua integer such as 4 is stored as 4.0f.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_m_EnterPosZ(IntPtr L)
	{
		object o = null;
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; float arg0 = (float)LuaDLL.luaL_checknumber(L, 2); obj.m_EnterPosZ = arg0; return 0; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_EnterPosZ on a nil value" : e.Message); }
	}

	/// <summary>
	/// The Queue&lt;Proto_detailItemInfo&gt; is pushed whole with PushObject as one value.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_getItemIdQuench(IntPtr L)
	{
		object o = null;
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; Queue<Proto_detailItemInfo> ret = obj.getItemIdQuench; ToLua.PushObject(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index getItemIdQuench on a nil value" : e.Message); }
	}

	/// <summary>
	/// Replaces the whole queue with the one from slot 2; a value that is not a
	/// Queue&lt;Proto_detailItemInfo&gt; fails CheckObject before the assignment, so the field
	/// keeps its old queue.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_getItemIdQuench(IntPtr L)
	{
		object o = null;
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; Queue<Proto_detailItemInfo> arg0 = (Queue<Proto_detailItemInfo>)ToLua.CheckObject(L, 2, typeof(Queue<Proto_detailItemInfo>)); obj.getItemIdQuench = arg0; return 0; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index getItemIdQuench on a nil value" : e.Message); }
	}

	/// <summary>
	/// Pushes the Queue&lt;string&gt; as one object.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_fromServerError(IntPtr L)
	{
		object o = null;
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; Queue<string> ret = obj.fromServerError; ToLua.PushObject(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index fromServerError on a nil value" : e.Message); }
	}

	/// <summary>
	/// Same whole-queue replacement as set_getItemIdQuench, typed Queue&lt;string&gt;.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_fromServerError(IntPtr L)
	{
		object o = null;
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; Queue<string> arg0 = (Queue<string>)ToLua.CheckObject(L, 2, typeof(Queue<string>)); obj.fromServerError = arg0; return 0; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index fromServerError on a nil value" : e.Message); }
	}

	/// <summary>
	/// Boolean field read with lua_pushboolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_openFuncPanelActive(IntPtr L)
	{
		object o = null;
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; bool ret = obj.openFuncPanelActive; LuaDLL.lua_pushboolean(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index openFuncPanelActive on a nil value" : e.Message); }
	}

	/// <summary>
	/// The boolean in slot 2 is checked before it is stored.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_openFuncPanelActive(IntPtr L)
	{
		object o = null;
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; bool arg0 = LuaDLL.luaL_checkboolean(L, 2); obj.openFuncPanelActive = arg0; return 0; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index openFuncPanelActive on a nil value" : e.Message); }
	}

	/// <summary>
	/// Int field pushed with lua_pushinteger.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_m_guideParamLv(IntPtr L)
	{
		object o = null;
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; int ret = obj.m_guideParamLv; LuaDLL.lua_pushinteger(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_guideParamLv on a nil value" : e.Message); }
	}

	/// <summary>
	/// The number from slot 2 is truncated on store, so assigning 3.9 from Lua stores 3.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_m_guideParamLv(IntPtr L)
	{
		object o = null;
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; int arg0 = (int)LuaDLL.luaL_checknumber(L, 2); obj.m_guideParamLv = arg0; return 0; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_guideParamLv on a nil value" : e.Message); }
	}

	/// <summary>
	/// Boolean getter, same pattern as openFuncPanelActive.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_isPlayingStory(IntPtr L)
	{
		object o = null;
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; bool ret = obj.isPlayingStory; LuaDLL.lua_pushboolean(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index isPlayingStory on a nil value" : e.Message); }
	}

	/// <summary>
	/// Boolean setter; slot 2 is checked as a boolean first.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_isPlayingStory(IntPtr L)
	{
		object o = null;
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; bool arg0 = LuaDLL.luaL_checkboolean(L, 2); obj.isPlayingStory = arg0; return 0; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index isPlayingStory on a nil value" : e.Message); }
	}

	/// <summary>
	/// Int getter for upLoadID.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_upLoadID(IntPtr L)
	{
		object o = null;
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; int ret = obj.upLoadID; LuaDLL.lua_pushinteger(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index upLoadID on a nil value" : e.Message); }
	}

	/// <summary>
	/// Int setter; fractional numbers are truncated toward zero.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_upLoadID(IntPtr L)
	{
		object o = null;
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; int arg0 = (int)LuaDLL.luaL_checknumber(L, 2); obj.upLoadID = arg0; return 0; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index upLoadID on a nil value" : e.Message); }
	}

	/// <summary>
	/// Boolean getter, same pattern.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_isFirstDay(IntPtr L)
	{
		object o = null;
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; bool ret = obj.isFirstDay; LuaDLL.lua_pushboolean(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index isFirstDay on a nil value" : e.Message); }
	}

	/// <summary>
	/// Boolean setter, same pattern.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_isFirstDay(IntPtr L)
	{
		object o = null;
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; bool arg0 = LuaDLL.luaL_checkboolean(L, 2); obj.isFirstDay = arg0; return 0; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index isFirstDay on a nil value" : e.Message); }
	}

	/// <summary>
	/// Boolean getter for isGameEnd.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_isGameEnd(IntPtr L)
	{
		object o = null;
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; bool ret = obj.isGameEnd; LuaDLL.lua_pushboolean(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index isGameEnd on a nil value" : e.Message); }
	}

	/// <summary>
	/// Boolean setter for isGameEnd.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_isGameEnd(IntPtr L)
	{
		object o = null;
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; bool arg0 = LuaDLL.luaL_checkboolean(L, 2); obj.isGameEnd = arg0; return 0; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index isGameEnd on a nil value" : e.Message); }
	}

	/// <summary>
	/// Only a getter is bound for needShowGetSkill, so Lua can read it but no setter for it exists
	/// in this class.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_needShowGetSkill(IntPtr L)
	{
		object o = null;
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; int ret = obj.needShowGetSkill; LuaDLL.lua_pushinteger(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index needShowGetSkill on a nil value" : e.Message); }
	}

	/// <summary>
	/// Read-only here; Lua changes this value through SetAutoAimMode above.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_autoAimMode(IntPtr L)
	{
		object o = null;
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; bool ret = obj.autoAimMode; LuaDLL.lua_pushboolean(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index autoAimMode on a nil value" : e.Message); }
	}

	/// <summary>
	/// Boolean getter with no matching setter in this class.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_IsAutoShoot(IntPtr L)
	{
		object o = null;
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; bool ret = obj.IsAutoShoot; LuaDLL.lua_pushboolean(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index IsAutoShoot on a nil value" : e.Message); }
	}

	/// <summary>
	/// The Dictionary&lt;int, Proto_detailItemInfo&gt; is pushed as one object; no setter is bound,
	/// so Lua reads it but cannot assign a new dictionary through this class.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Equips(IntPtr L)
	{
		object o = null;
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; Dictionary<int, Proto_detailItemInfo> ret = obj.Equips; ToLua.PushObject(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Equips on a nil value" : e.Message); }
	}

	/// <summary>
	/// Int getter, read-only from Lua.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_RemainPraiseNum(IntPtr L)
	{
		object o = null;
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; int ret = obj.RemainPraiseNum; LuaDLL.lua_pushinteger(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index RemainPraiseNum on a nil value" : e.Message); }
	}

	/// <summary>
	/// Pushes the Proto_p_human_avatar_info object held by RoleModel.Avatar.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Avatar(IntPtr L)
	{
		object o = null;
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; Proto_p_human_avatar_info ret = obj.Avatar; ToLua.PushObject(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Avatar on a nil value" : e.Message); }
	}

	/// <summary>
	/// Int getters for the prefab ids follow; none of them has a setter in this class.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_BodyPrefabId(IntPtr L)
	{
		object o = null;
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; int ret = obj.BodyPrefabId; LuaDLL.lua_pushinteger(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index BodyPrefabId on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_HeadPrefabId(IntPtr L)
	{
		object o = null;
		// Same int getter pattern as BodyPrefabId.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; int ret = obj.HeadPrefabId; LuaDLL.lua_pushinteger(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index HeadPrefabId on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_GunPrefabId(IntPtr L)
	{
		object o = null;
		// Same int getter pattern as BodyPrefabId.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; int ret = obj.GunPrefabId; LuaDLL.lua_pushinteger(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index GunPrefabId on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_WingPrefabId(IntPtr L)
	{
		object o = null;
		// Same int getter pattern as BodyPrefabId.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; int ret = obj.WingPrefabId; LuaDLL.lua_pushinteger(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index WingPrefabId on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_GunId(IntPtr L)
	{
		object o = null;
		// Int getter for GunId; CurGun further down is a separate member with its own setter.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; int ret = obj.GunId; LuaDLL.lua_pushinteger(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index GunId on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_RoleId(IntPtr L)
	{
		object o = null;
		// Int getter, read-only from Lua.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; int ret = obj.RoleId; LuaDLL.lua_pushinteger(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index RoleId on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_SkillID(IntPtr L)
	{
		object o = null;
		// Int getter for SkillID, read-only from Lua.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; int ret = obj.SkillID; LuaDLL.lua_pushinteger(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index SkillID on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ProtoId(IntPtr L)
	{
		object o = null;
		// Int getter for ProtoId.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; int ret = obj.ProtoId; LuaDLL.lua_pushinteger(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ProtoId on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_SignStr(IntPtr L)
	{
		object o = null;
		// String getter pushed with lua_pushstring.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; string ret = obj.SignStr; LuaDLL.lua_pushstring(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index SignStr on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_SceneId(IntPtr L)
	{
		object o = null;
		// Int getter for SceneId.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; int ret = obj.SceneId; LuaDLL.lua_pushinteger(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index SceneId on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_SceneType(IntPtr L)
	{
		object o = null;
		// Int getter for SceneType.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; int ret = obj.SceneType; LuaDLL.lua_pushinteger(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index SceneType on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Force(IntPtr L)
	{
		object o = null;
		// Int getter for Force.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; int ret = obj.Force; LuaDLL.lua_pushinteger(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Force on a nil value" : e.Message); }
	}

	/// <summary>
	/// EnterPosX, EnterPosY and EnterPosZ are members separate from the writable m_EnterPosX,
	/// m_EnterPosY and m_EnterPosZ above and are bound here only as getters.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_EnterPosX(IntPtr L)
	{
		object o = null;
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; float ret = obj.EnterPosX; LuaDLL.lua_pushnumber(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index EnterPosX on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_EnterPosY(IntPtr L)
	{
		object o = null;
		// Float getter widened to double by lua_pushnumber.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; float ret = obj.EnterPosY; LuaDLL.lua_pushnumber(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index EnterPosY on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_EnterPosZ(IntPtr L)
	{
		object o = null;
		// Float getter, same pattern as EnterPosX.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; float ret = obj.EnterPosZ; LuaDLL.lua_pushnumber(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index EnterPosZ on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Btscore(IntPtr L)
	{
		object o = null;
		// Int getter for Btscore.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; int ret = obj.Btscore; LuaDLL.lua_pushinteger(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Btscore on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Name(IntPtr L)
	{
		object o = null;
		// String getter for Name.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; string ret = obj.Name; LuaDLL.lua_pushstring(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Name on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_NickName(IntPtr L)
	{
		object o = null;
		// String getter for NickName.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; string ret = obj.NickName; LuaDLL.lua_pushstring(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index NickName on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_QianMing(IntPtr L)
	{
		object o = null;
		// String getter for QianMing, pushed with lua_pushstring.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; string ret = obj.QianMing; LuaDLL.lua_pushstring(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index QianMing on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Dan(IntPtr L)
	{
		object o = null;
		// Int getter for Dan.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; int ret = obj.Dan; LuaDLL.lua_pushinteger(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Dan on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Cup(IntPtr L)
	{
		object o = null;
		// Int getter for Cup; MaxCup follows with the same pattern.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; int ret = obj.Cup; LuaDLL.lua_pushinteger(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Cup on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_MaxCup(IntPtr L)
	{
		object o = null;
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; int ret = obj.MaxCup; LuaDLL.lua_pushinteger(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index MaxCup on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Nick(IntPtr L)
	{
		object o = null;
		// Nick is an int, unlike the string NickName above, so it is pushed with lua_pushinteger.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; int ret = obj.Nick; LuaDLL.lua_pushinteger(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Nick on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Lv(IntPtr L)
	{
		object o = null;
		// Int getter for Lv; OldLv below is a separate member read the same way.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; int ret = obj.Lv; LuaDLL.lua_pushinteger(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Lv on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Title(IntPtr L)
	{
		object o = null;
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; int ret = obj.Title; LuaDLL.lua_pushinteger(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Title on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_OldLv(IntPtr L)
	{
		object o = null;
		// Int getter for OldLv.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; int ret = obj.OldLv; LuaDLL.lua_pushinteger(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OldLv on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_HeadIcon(IntPtr L)
	{
		object o = null;
		// HeadIcon is a string and is pushed with lua_pushstring.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; string ret = obj.HeadIcon; LuaDLL.lua_pushstring(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index HeadIcon on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Vigour(IntPtr L)
	{
		object o = null;
		// Int getter for Vigour; the related VigourBuy and VigourCount getters follow the same
		// pattern.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; int ret = obj.Vigour; LuaDLL.lua_pushinteger(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Vigour on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_GuideParam(IntPtr L)
	{
		object o = null;
		// Int getter for GuideParam, separate from the writable m_guideParamLv above.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; int ret = obj.GuideParam; LuaDLL.lua_pushinteger(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index GuideParam on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_VigourBuy(IntPtr L)
	{
		object o = null;
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; int ret = obj.VigourBuy; LuaDLL.lua_pushinteger(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index VigourBuy on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_VigourCount(IntPtr L)
	{
		object o = null;
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; int ret = obj.VigourCount; LuaDLL.lua_pushinteger(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index VigourCount on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_VipLv(IntPtr L)
	{
		object o = null;
		// Int getter for VipLv.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; int ret = obj.VipLv; LuaDLL.lua_pushinteger(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index VipLv on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Exp(IntPtr L)
	{
		object o = null;
		// Int getter for Exp.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; int ret = obj.Exp; LuaDLL.lua_pushinteger(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Exp on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_BolletTimeNum(IntPtr L)
	{
		object o = null;
		// Float getter widened to double; the Num and Per members that follow are all floats
		// pushed with lua_pushnumber.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; float ret = obj.BolletTimeNum; LuaDLL.lua_pushnumber(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index BolletTimeNum on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_BolletTimePer(IntPtr L)
	{
		object o = null;
		// Float getter, same pattern as BolletTimeNum.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; float ret = obj.BolletTimePer; LuaDLL.lua_pushnumber(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index BolletTimePer on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_AtkDisNum(IntPtr L)
	{
		object o = null;
		// Float getter for AtkDisNum.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; float ret = obj.AtkDisNum; LuaDLL.lua_pushnumber(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index AtkDisNum on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_AtkDisPer(IntPtr L)
	{
		object o = null;
		// Float getter for AtkDisPer.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; float ret = obj.AtkDisPer; LuaDLL.lua_pushnumber(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index AtkDisPer on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_SkillDisNum(IntPtr L)
	{
		object o = null;
		// Float getter for SkillDisNum.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; float ret = obj.SkillDisNum; LuaDLL.lua_pushnumber(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index SkillDisNum on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_SkillDisPer(IntPtr L)
	{
		object o = null;
		// Float getter for SkillDisPer.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; float ret = obj.SkillDisPer; LuaDLL.lua_pushnumber(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index SkillDisPer on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_AtkEnergyUpNum(IntPtr L)
	{
		object o = null;
		// Float getter for AtkEnergyUpNum.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; float ret = obj.AtkEnergyUpNum; LuaDLL.lua_pushnumber(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index AtkEnergyUpNum on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_AtkEnergyUpPer(IntPtr L)
	{
		object o = null;
		// Float getter for AtkEnergyUpPer.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; float ret = obj.AtkEnergyUpPer; LuaDLL.lua_pushnumber(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index AtkEnergyUpPer on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_SkillEnergyUpNum(IntPtr L)
	{
		object o = null;
		// Float getter for SkillEnergyUpNum.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; float ret = obj.SkillEnergyUpNum; LuaDLL.lua_pushnumber(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index SkillEnergyUpNum on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_SkillEnergyUpPer(IntPtr L)
	{
		object o = null;
		// Float getter for SkillEnergyUpPer.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; float ret = obj.SkillEnergyUpPer; LuaDLL.lua_pushnumber(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index SkillEnergyUpPer on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_RunesIndex(IntPtr L)
	{
		object o = null;
		// Int getter for RunesIndex.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; int ret = obj.RunesIndex; LuaDLL.lua_pushinteger(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index RunesIndex on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_TeamID(IntPtr L)
	{
		object o = null;
		// Int getter for TeamID; TeamTotal follows the same pattern.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; int ret = obj.TeamID; LuaDLL.lua_pushinteger(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index TeamID on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_TeamTotal(IntPtr L)
	{
		object o = null;
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; int ret = obj.TeamTotal; LuaDLL.lua_pushinteger(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index TeamTotal on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CanRevMessage(IntPtr L)
	{
		object o = null;
		// Boolean getters for the message, invite and voice flags follow; all are read-only from
		// Lua.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; bool ret = obj.CanRevMessage; LuaDLL.lua_pushboolean(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index CanRevMessage on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CanRevFrdInvite(IntPtr L)
	{
		object o = null;
		// Boolean getter for CanRevFrdInvite.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; bool ret = obj.CanRevFrdInvite; LuaDLL.lua_pushboolean(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index CanRevFrdInvite on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CanPlayWorldVoice(IntPtr L)
	{
		object o = null;
		// Boolean getter for CanPlayWorldVoice.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; bool ret = obj.CanPlayWorldVoice; LuaDLL.lua_pushboolean(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index CanPlayWorldVoice on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CanPlayTeamVoice(IntPtr L)
	{
		object o = null;
		// Boolean getter for CanPlayTeamVoice.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; bool ret = obj.CanPlayTeamVoice; LuaDLL.lua_pushboolean(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index CanPlayTeamVoice on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CanPlayLianMengVoice(IntPtr L)
	{
		object o = null;
		// Boolean getter for CanPlayLianMengVoice.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; bool ret = obj.CanPlayLianMengVoice; LuaDLL.lua_pushboolean(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index CanPlayLianMengVoice on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Weapon(IntPtr L)
	{
		object o = null;
		// Weapon is an int here, pushed with lua_pushinteger.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; int ret = obj.Weapon; LuaDLL.lua_pushinteger(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Weapon on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_LeagueID(IntPtr L)
	{
		object o = null;
		// Int getter for LeagueID.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; int ret = obj.LeagueID; LuaDLL.lua_pushinteger(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index LeagueID on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_LeagueName(IntPtr L)
	{
		object o = null;
		// String getter for LeagueName.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; string ret = obj.LeagueName; LuaDLL.lua_pushstring(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index LeagueName on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_PhotoID(IntPtr L)
	{
		object o = null;
		// Int getter for PhotoID.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; int ret = obj.PhotoID; LuaDLL.lua_pushinteger(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index PhotoID on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_LeagueLv(IntPtr L)
	{
		object o = null;
		// LeagueLv is an sbyte widened for lua_pushinteger, so -1 stays -1 and Lua only ever sees
		// values from -128 to 127.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; sbyte ret = obj.LeagueLv; LuaDLL.lua_pushinteger(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index LeagueLv on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_LeaguePost(IntPtr L)
	{
		object o = null;
		// sbyte getter, widened like LeagueLv.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; sbyte ret = obj.LeaguePost; LuaDLL.lua_pushinteger(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index LeaguePost on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Epos(IntPtr L)
	{
		object o = null;
		// Epos is also an sbyte and is widened the same way.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; sbyte ret = obj.Epos; LuaDLL.lua_pushinteger(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Epos on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_IsIn5v5State(IntPtr L)
	{
		object o = null;
		// Boolean getter for IsIn5v5State.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; bool ret = obj.IsIn5v5State; LuaDLL.lua_pushboolean(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index IsIn5v5State on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_PveTowerLevel(IntPtr L)
	{
		object o = null;
		// Int getter for PveTowerLevel.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; int ret = obj.PveTowerLevel; LuaDLL.lua_pushinteger(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index PveTowerLevel on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Star(IntPtr L)
	{
		object o = null;
		// Int getter for Star.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; int ret = obj.Star; LuaDLL.lua_pushinteger(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Star on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Fensi(IntPtr L)
	{
		object o = null;
		// Int getter for Fensi.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; int ret = obj.Fensi; LuaDLL.lua_pushinteger(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Fensi on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Guanzhu(IntPtr L)
	{
		object o = null;
		// Int getter for Guanzhu.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; int ret = obj.Guanzhu; LuaDLL.lua_pushinteger(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Guanzhu on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Fight(IntPtr L)
	{
		object o = null;
		// Int getter for Fight.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; int ret = obj.Fight; LuaDLL.lua_pushinteger(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Fight on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Dianzan(IntPtr L)
	{
		object o = null;
		// Int getter for Dianzan; Zan below is a separate int member.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; int ret = obj.Dianzan; LuaDLL.lua_pushinteger(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Dianzan on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Zan(IntPtr L)
	{
		object o = null;
		// Int getter for Zan.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; int ret = obj.Zan; LuaDLL.lua_pushinteger(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Zan on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Sex(IntPtr L)
	{
		object o = null;
		// Int getter for Sex.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; int ret = obj.Sex; LuaDLL.lua_pushinteger(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Sex on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Pos(IntPtr L)
	{
		object o = null;
		// Pos is a string, not a vector, and is pushed with lua_pushstring.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; string ret = obj.Pos; LuaDLL.lua_pushstring(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Pos on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Coin(IntPtr L)
	{
		object o = null;
		// Int getter for Coin, with no setter in this class.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; int ret = obj.Coin; LuaDLL.lua_pushinteger(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Coin on a nil value" : e.Message); }
	}

	/// <summary>
	/// Gold has both a getter and a setter, unlike Coin above.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Gold(IntPtr L)
	{
		object o = null;
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; int ret = obj.Gold; LuaDLL.lua_pushinteger(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Gold on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Gold(IntPtr L)
	{
		object o = null;
		// Assigning 99.9 to Gold from Lua stores 99, since the number is truncated to int.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; int arg0 = (int)LuaDLL.luaL_checknumber(L, 2); obj.Gold = arg0; return 0; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Gold on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Rongyu(IntPtr L)
	{
		object o = null;
		// Int getter for Rongyu.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; int ret = obj.Rongyu; LuaDLL.lua_pushinteger(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Rongyu on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Rongyu(IntPtr L)
	{
		object o = null;
		// Int setter; the same truncation as Gold applies.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; int arg0 = (int)LuaDLL.luaL_checknumber(L, 2); obj.Rongyu = arg0; return 0; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Rongyu on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CurGun(IntPtr L)
	{
		object o = null;
		// Int getter for CurGun.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; int ret = obj.CurGun; LuaDLL.lua_pushinteger(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index CurGun on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_CurGun(IntPtr L)
	{
		object o = null;
		// Int setter for CurGun; fractional values are truncated.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; int arg0 = (int)LuaDLL.luaL_checknumber(L, 2); obj.CurGun = arg0; return 0; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index CurGun on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_GunList(IntPtr L)
	{
		object o = null;
		// The global:: qualifier forces the top-level Proto_p_item type, so no other type with
		// that name can be picked.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; List<global::Proto_p_item> ret = obj.GunList; ToLua.PushObject(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index GunList on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_GunList(IntPtr L)
	{
		object o = null;
		// Replaces the whole list; slot 2 must be a List of the top-level Proto_p_item type, or
		// CheckObject fails before the assignment.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; List<global::Proto_p_item> arg0 = (List<global::Proto_p_item>)ToLua.CheckObject(L, 2, typeof(List<global::Proto_p_item>)); obj.GunList = arg0; return 0; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index GunList on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_WeaponList(IntPtr L)
	{
		object o = null;
		// Pushes the List<WeaponInfo> as one object.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; List<WeaponInfo> ret = obj.WeaponList; ToLua.PushObject(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index WeaponList on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_WeaponList(IntPtr L)
	{
		object o = null;
		// Replaces the whole list; a value of another type fails before the field changes.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; List<WeaponInfo> arg0 = (List<WeaponInfo>)ToLua.CheckObject(L, 2, typeof(List<WeaponInfo>)); obj.WeaponList = arg0; return 0; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index WeaponList on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_SkinList(IntPtr L)
	{
		object o = null;
		// Pushes the Dictionary<int, RoleSkinInfo> as one object.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; Dictionary<int,RoleSkinInfo> ret = obj.SkinList; ToLua.PushObject(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index SkinList on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_SkinList(IntPtr L)
	{
		object o = null;
		// Replaces the whole dictionary with the one from slot 2 after CheckObject accepts its
		// type.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; Dictionary<int,RoleSkinInfo> arg0 = (Dictionary<int,RoleSkinInfo>)ToLua.CheckObject(L, 2, typeof(Dictionary<int,RoleSkinInfo>)); obj.SkinList = arg0; return 0; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index SkinList on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Label1(IntPtr L)
	{
		object o = null;
		// The Label members that follow are all int fields with both getters and setters of the
		// same shape.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; int ret = obj.Label1; LuaDLL.lua_pushinteger(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Label1 on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Label1(IntPtr L)
	{
		object o = null;
		// Assigned numbers are truncated, so setting Label1 to 2.5 stores 2.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; int arg0 = (int)LuaDLL.luaL_checknumber(L, 2); obj.Label1 = arg0; return 0; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Label1 on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Label2(IntPtr L)
	{
		object o = null;
		// Int getter for Label2.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; int ret = obj.Label2; LuaDLL.lua_pushinteger(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Label2 on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Label2(IntPtr L)
	{
		object o = null;
		// Int setter for Label2.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; int arg0 = (int)LuaDLL.luaL_checknumber(L, 2); obj.Label2 = arg0; return 0; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Label2 on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Label3(IntPtr L)
	{
		object o = null;
		// Int getter for Label3.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; int ret = obj.Label3; LuaDLL.lua_pushinteger(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Label3 on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Label3(IntPtr L)
	{
		object o = null;
		// Int setter for Label3.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; int arg0 = (int)LuaDLL.luaL_checknumber(L, 2); obj.Label3 = arg0; return 0; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Label3 on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Label7(IntPtr L)
	{
		object o = null;
		// Int getter for Label7.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; int ret = obj.Label7; LuaDLL.lua_pushinteger(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Label7 on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Label7(IntPtr L)
	{
		object o = null;
		// Int setter for Label7.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; int arg0 = (int)LuaDLL.luaL_checknumber(L, 2); obj.Label7 = arg0; return 0; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Label7 on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Label8(IntPtr L)
	{
		object o = null;
		// Int getter for Label8.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; int ret = obj.Label8; LuaDLL.lua_pushinteger(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Label8 on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Label8(IntPtr L)
	{
		object o = null;
		// Int setter for Label8.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; int arg0 = (int)LuaDLL.luaL_checknumber(L, 2); obj.Label8 = arg0; return 0; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Label8 on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Label9(IntPtr L)
	{
		object o = null;
		// Int getter for Label9.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; int ret = obj.Label9; LuaDLL.lua_pushinteger(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Label9 on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Label9(IntPtr L)
	{
		object o = null;
		// Int setter for Label9.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; int arg0 = (int)LuaDLL.luaL_checknumber(L, 2); obj.Label9 = arg0; return 0; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Label9 on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Zanlist(IntPtr L)
	{
		object o = null;
		// Pushes the List<Proto_p_role_brief_info> as one object.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; List<Proto_p_role_brief_info> ret = obj.Zanlist; ToLua.PushObject(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Zanlist on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Zanlist(IntPtr L)
	{
		object o = null;
		// Replaces the whole list after CheckObject accepts its type; a failed check leaves
		// Zanlist as it was.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; List<Proto_p_role_brief_info> arg0 = (List<Proto_p_role_brief_info>)ToLua.CheckObject(L, 2, typeof(List<Proto_p_role_brief_info>)); obj.Zanlist = arg0; return 0; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Zanlist on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_AutoFightState(IntPtr L)
	{
		object o = null;
		// The enum value is pushed with ToLua.Push, unlike the lua_pushinteger and PushObject
		// calls used for the other members.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; RoleConst.AUTO_FIGHT_STATE ret = obj.AutoFightState; ToLua.Push(L, ret); return 1; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index AutoFightState on a nil value" : e.Message); }
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_AutoFightState(IntPtr L)
	{
		object o = null;
		// The new state is read with CheckObject against RoleConst.AUTO_FIGHT_STATE instead of
		// luaL_checknumber, so it is checked as that enum type rather than cast from a number like
		// the int setters above.
		try { o = ToLua.ToObject(L, 1); RoleModel obj = (RoleModel)o; RoleConst.AUTO_FIGHT_STATE arg0 = (RoleConst.AUTO_FIGHT_STATE)ToLua.CheckObject(L, 2, typeof(RoleConst.AUTO_FIGHT_STATE)); obj.AutoFightState = arg0; return 0; }
		catch (Exception e) { return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index AutoFightState on a nil value" : e.Message); }
	}
}

/*
 * Exposes AvatarInfo to Lua scripts through the ToLua binding layer. Register declares the class,
 * its methods, a constructor and its fields on a LuaState, and each registered entry is a static
 * callback. A callback reads its arguments from the Lua stack, calls the matching AvatarInfo
 * member and pushes any result back. On success it returns how many values it pushed. Any CLR
 * exception is caught and passed to toluaL_exception, which reports it to Lua as an error.
 */
using System;
using LuaInterface;

public class AvatarInfoWrap
{
	public static void Register(LuaState L)
	{
		// BeginClass opens the registration scope and EndClass below closes it; every RegFunction
		// and RegVar between them attaches to AvatarInfo, so new entries must stay inside that
		// pair.
		L.BeginClass(typeof(AvatarInfo), typeof(object), null);
		L.RegFunction("CopyTo", CopyTo);
		L.RegFunction("ResetAvatar", ResetAvatar);
		L.RegFunction("GetAllItems", GetAllItems);
		L.RegFunction("SetMyAvatarSkins", SetMyAvatarSkins);
		L.RegFunction("SetAvatarData", SetAvatarData);
		L.RegFunction("GetItem", GetItem);
		// Lua code builds instances with AvatarInfo.New(), which is routed to _CreateAvatarInfo
		// rather than to a method named New.
		L.RegFunction("New", _CreateAvatarInfo);
		L.RegFunction("__tostring", ToLua.op_ToString);
		// Each RegVar pairs a getter and a setter, so reading or assigning the field on a Lua
		// instance runs the matching get_ or set_ callback below.
		L.RegVar("roleID", get_roleID, set_roleID);
		L.RegVar("roleName", get_roleName, set_roleName);
		L.RegVar("sex", get_sex, set_sex);
		L.RegVar("nickname", get_nickname, set_nickname);
		L.RegVar("equips", get_equips, set_equips);
		L.RegVar("skins", get_skins, set_skins);
		L.RegVar("dummys", get_dummys, set_dummys);
		L.RegVar("m_Skins", get_m_Skins, set_m_Skins);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateAvatarInfo(IntPtr L)
	{
		try
		{
			// lua_gettop gives the number of arguments, and only the zero-argument form is
			// accepted: AvatarInfo.New() pushes a new object and returns 1, while
			// AvatarInfo.New(5) reaches luaL_throw.
			int num = LuaDLL.lua_gettop(L);
			if (num == 0)
			{
				AvatarInfo obj = new AvatarInfo();
				ToLua.PushObject(L, obj);
				return 1;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: AvatarInfo.New");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CopyTo(IntPtr L)
	{
		try
		{
			// With Lua's colon call syntax, a:CopyTo(b) puts a at index 1 and b at index 2, so
			// exactly two arguments are required and both must be AvatarInfo.
			ToLua.CheckArgsCount(L, 2);
			AvatarInfo avatarInfo = (AvatarInfo)ToLua.CheckObject(L, 1, typeof(AvatarInfo));
			AvatarInfo avatarInfo2 = (AvatarInfo)ToLua.CheckObject(L, 2, typeof(AvatarInfo));
			// Nothing is pushed, so the callback returns 0 and the Lua call yields no values.
			avatarInfo.CopyTo(avatarInfo2);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ResetAvatar(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			AvatarInfo avatarInfo = (AvatarInfo)ToLua.CheckObject(L, 1, typeof(AvatarInfo));
			// The second argument is type-checked against List<int> before ResetAvatar sees it; a
			// mismatch throws and ends in the catch below.
			System.Collections.Generic.List<int> list = (System.Collections.Generic.List<int>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<int>));
			avatarInfo.ResetAvatar(list);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetAllItems(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			AvatarInfo avatarInfo = (AvatarInfo)ToLua.CheckObject(L, 1, typeof(AvatarInfo));
			System.Collections.Generic.List<int> allItems = avatarInfo.GetAllItems();
			// Returns 1 because exactly one value, the list from GetAllItems, is left on the
			// stack.
			ToLua.PushObject(L, allItems);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetMyAvatarSkins(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			AvatarInfo avatarInfo = (AvatarInfo)ToLua.CheckObject(L, 1, typeof(AvatarInfo));
			System.Collections.Generic.List<int> list = (System.Collections.Generic.List<int>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<int>));
			avatarInfo.SetMyAvatarSkins(list);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetAvatarData(IntPtr L)
	{
		try
		{
			// SetAvatarData has two overloads, and this wrapper chooses between them by argument
			// count and by the types at indexes 1 and 2. The List<int> form is tried first, then
			// the string form. Any other combination reaches luaL_throw.
			int num = LuaDLL.lua_gettop(L);
			if (num == 2 && TypeChecker.CheckTypes(L, 1, typeof(AvatarInfo), typeof(System.Collections.Generic.List<int>)))
			{
				// ToObject is used instead of CheckObject because CheckTypes has already verified
				// both argument types.
				AvatarInfo avatarInfo = (AvatarInfo)ToLua.ToObject(L, 1);
				System.Collections.Generic.List<int> list = (System.Collections.Generic.List<int>)ToLua.ToObject(L, 2);
				avatarInfo.SetAvatarData(list);
				return 0;
			}
			if (num == 2 && TypeChecker.CheckTypes(L, 1, typeof(AvatarInfo), typeof(string)))
			{
				AvatarInfo avatarInfo2 = (AvatarInfo)ToLua.ToObject(L, 1);
				string text = ToLua.ToString(L, 2);
				avatarInfo2.SetAvatarData(text);
				return 0;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: AvatarInfo.SetAvatarData");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetItem(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			AvatarInfo avatarInfo = (AvatarInfo)ToLua.CheckObject(L, 1, typeof(AvatarInfo));
			// luaL_checknumber yields a double, and the cast truncates toward zero, so 2.7 becomes
			// 2 and -2.7 becomes -2.
			int arg = (int)LuaDLL.luaL_checknumber(L, 2);
			int item = avatarInfo.GetItem(arg);
			LuaDLL.lua_pushinteger(L, item);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_roleID(IntPtr L)
	{
		// obj is declared outside the try so the catch can tell whether index 1 resolved to an
		// instance. Casting null to AvatarInfo does not throw, so a nil receiver fails on the
		// field read instead. The catch then reports "attempt to index roleID on a nil value";
		// with a real instance it passes on the exception's own message.
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AvatarInfo avatarInfo = (AvatarInfo)obj;
			int roleID = avatarInfo.roleID;
			LuaDLL.lua_pushinteger(L, roleID);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index roleID on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_roleName(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AvatarInfo avatarInfo = (AvatarInfo)obj;
			string roleName = avatarInfo.roleName;
			// The field's string is pushed onto the stack, and the callback returns 1 for that
			// single value.
			LuaDLL.lua_pushstring(L, roleName);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index roleName on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_sex(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AvatarInfo avatarInfo = (AvatarInfo)obj;
			int sex = avatarInfo.sex;
			LuaDLL.lua_pushinteger(L, sex);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index sex on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_nickname(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AvatarInfo avatarInfo = (AvatarInfo)obj;
			string nickname = avatarInfo.nickname;
			LuaDLL.lua_pushstring(L, nickname);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index nickname on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_equips(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AvatarInfo avatarInfo = (AvatarInfo)obj;
			int[] equips = avatarInfo.equips;
			// ToLua.Push is the overload for int[], so the array reaches Lua as one value and the
			// callback returns 1.
			ToLua.Push(L, equips);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index equips on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_skins(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AvatarInfo avatarInfo = (AvatarInfo)obj;
			int[] skins = avatarInfo.skins;
			// Same pattern as get_equips: the skins field is pushed as one value, and the
			// nil-receiver message names skins.
			ToLua.Push(L, skins);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index skins on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_dummys(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AvatarInfo avatarInfo = (AvatarInfo)obj;
			int[] dummys = avatarInfo.dummys;
			// Same pattern as get_equips for the dummys field.
			ToLua.Push(L, dummys);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index dummys on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_m_Skins(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AvatarInfo avatarInfo = (AvatarInfo)obj;
			int[] m_Skins = avatarInfo.m_Skins;
			// Same pattern as get_equips for the m_Skins field; it is registered separately from
			// skins and reads a different member.
			ToLua.Push(L, m_Skins);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index m_Skins on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_roleID(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AvatarInfo avatarInfo = (AvatarInfo)obj;
			// In a setter, index 1 is the instance and index 2 the assigned value. A non-number
			// value makes luaL_checknumber raise, and a fractional one is truncated the same way
			// as in GetItem.
			int roleID = (int)LuaDLL.luaL_checknumber(L, 2);
			avatarInfo.roleID = roleID;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index roleID on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_roleName(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AvatarInfo avatarInfo = (AvatarInfo)obj;
			// CheckString checks that the value at index 2 is a string before it is stored; a bad
			// type ends in the catch, which reports the exception message.
			string roleName = ToLua.CheckString(L, 2);
			avatarInfo.roleName = roleName;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index roleName on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_sex(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AvatarInfo avatarInfo = (AvatarInfo)obj;
			// Same numeric conversion as set_roleID, so assigning 1.9 stores 1.
			int sex = (int)LuaDLL.luaL_checknumber(L, 2);
			avatarInfo.sex = sex;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index sex on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_nickname(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AvatarInfo avatarInfo = (AvatarInfo)obj;
			string nickname = ToLua.CheckString(L, 2);
			avatarInfo.nickname = nickname;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index nickname on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_equips(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AvatarInfo avatarInfo = (AvatarInfo)obj;
			// CheckNumberArray<int> converts the Lua argument at index 2 into an int[] and throws
			// if it cannot. The field is then replaced by that array as a whole rather than
			// updated in place.
			int[] equips = ToLua.CheckNumberArray<int>(L, 2);
			avatarInfo.equips = equips;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index equips on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_skins(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AvatarInfo avatarInfo = (AvatarInfo)obj;
			// Same conversion as set_equips; a failed check leaves skins unchanged because the
			// assignment is never reached.
			int[] skins = ToLua.CheckNumberArray<int>(L, 2);
			avatarInfo.skins = skins;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index skins on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_dummys(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AvatarInfo avatarInfo = (AvatarInfo)obj;
			// Same conversion as set_equips for dummys.
			int[] dummys = ToLua.CheckNumberArray<int>(L, 2);
			avatarInfo.dummys = dummys;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index dummys on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_m_Skins(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			AvatarInfo avatarInfo = (AvatarInfo)obj;
			// Same conversion as set_equips; this writes m_Skins, which is a different field from
			// skins.
			int[] m_Skins = ToLua.CheckNumberArray<int>(L, 2);
			avatarInfo.m_Skins = m_Skins;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index m_Skins on a nil value");
		}
	}
}

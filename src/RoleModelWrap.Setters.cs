/*
 * Setter callbacks that let Lua scripts write RoleModel members. Each method takes the target
 * object from Lua stack slot 1 and the new value from slot 2. It converts the value with the
 * checker that matches the member's C# type: a number cast to int or sbyte, a boolean, a string,
 * or a typed object check for Avatar. It then assigns the value and returns 0. The methods keep no
 * state, so they can be called in any order. Failures are caught and passed to toluaL_exception,
 * and a nil-index message replaces the exception's text when the target was null.
 */
using System;
using LuaInterface;
using UnityEngine;

public partial class RoleModelWrap {
	/// <summary>
	/// MonoPInvokeCallback is the short form of the MonoPInvokeCallbackAttribute used on the other
	/// methods; C# lets the suffix be dropped. Both name the same attribute, which lets AOT
	/// runtimes call this static method from native code through a LuaCSFunction delegate. The
	/// value is read as an int, so Lua must pass a number even though the member reads like a flag.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_needShowGetSkill(System.IntPtr L) {
		// Declared outside the try so the catch block can test whether the target was resolved. It
		// is still null there if slot 1 held nil.
		object o = null;
		try {
			// Slot 1 is the receiver. ToObject returns a plain object, and the type is only
			// enforced by the cast on the next line.
			o = ToLua.ToObject(L, 1);
			// A value that is not a RoleModel throws InvalidCastException here. Because o is then
			// non-null, the catch reports that exception's own message. A null o passes the cast
			// and fails later at the assignment.
			RoleModel obj = (RoleModel)o;
			// The number check yields a double, and the cast truncates toward zero: 4.9 becomes 4
			// and -4.9 becomes -4. Under standard Lua rules a numeric string such as "4" also
			// passes the check.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			// With a nil receiver this assignment throws NullReferenceException, which is the case
			// the nil-index message in the catch describes.
			obj.needShowGetSkill = arg0;
			// 0 is the count of results handed back to Lua; a setter pushes nothing.
			return 0;
		}
		catch(Exception e) {
			// The ternary picks the message. If o is null, it uses fixed text naming this member;
			// otherwise it passes on the exception's Message unchanged. Whatever toluaL_exception
			// returns becomes this callback's result.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index needShowGetSkill on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Boolean setter. Slot 2 goes through luaL_checkboolean instead of the number check, and the
	/// C# bool is assigned with no further conversion.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_autoAimMode(System.IntPtr L) {
		object o = null;
		try {
			o = ToLua.ToObject(L, 1);
			RoleModel obj = (RoleModel)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.autoAimMode = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index autoAimMode on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Same boolean path as autoAimMode. This callback assigns IsAutoShoot only.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_IsAutoShoot(System.IntPtr L) {
		object o = null;
		try {
			o = ToLua.ToObject(L, 1);
			RoleModel obj = (RoleModel)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.IsAutoShoot = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index IsAutoShoot on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// The one setter here that takes a structured value rather than a number, flag or string.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Avatar(System.IntPtr L) {
		object o = null;
		try {
			o = ToLua.ToObject(L, 1);
			RoleModel obj = (RoleModel)o;
			// The typeof argument tells CheckObject which type slot 2 must match. The explicit
			// cast then turns the returned object into the typed reference assigned below.
			Proto_p_human_avatar_info arg0 = (Proto_p_human_avatar_info)ToLua.CheckObject(L, 2, typeof(Proto_p_human_avatar_info));
			obj.Avatar = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Avatar on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Integer setter. Like the other PrefabId setters below, it stores whatever number Lua passes,
	/// truncated, with no range check.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_BodyPrefabId(System.IntPtr L) {
		object o = null;
		try {
			o = ToLua.ToObject(L, 1);
			RoleModel obj = (RoleModel)o;
			// For example, a Lua value of 1001.0 stores 1001, and 1001.6 also stores 1001 because
			// the cast drops the fraction.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.BodyPrefabId = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index BodyPrefabId on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Same int path as BodyPrefabId. Only the member in the assignment and in the nil-index text
	/// differs.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_HeadPrefabId(System.IntPtr L) {
		object o = null;
		try {
			o = ToLua.ToObject(L, 1);
			RoleModel obj = (RoleModel)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.HeadPrefabId = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index HeadPrefabId on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// This callback assigns GunPrefabId only. GunId further below has its own setter.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_GunPrefabId(System.IntPtr L) {
		object o = null;
		try {
			o = ToLua.ToObject(L, 1);
			RoleModel obj = (RoleModel)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.GunPrefabId = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index GunPrefabId on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// No lower bound is enforced, so a Lua value of -1 is stored as -1.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_WingPrefabId(System.IntPtr L) {
		object o = null;
		try {
			o = ToLua.ToObject(L, 1);
			RoleModel obj = (RoleModel)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.WingPrefabId = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index WingPrefabId on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Int setter for GunId, independent of GunPrefabId above.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_GunId(System.IntPtr L) {
		object o = null;
		try {
			o = ToLua.ToObject(L, 1);
			RoleModel obj = (RoleModel)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.GunId = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index GunId on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// RoleId is written straight from slot 2. Nothing here compares it with ProtoId or any other
	/// member.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_RoleId(System.IntPtr L) {
		object o = null;
		try {
			o = ToLua.ToObject(L, 1);
			RoleModel obj = (RoleModel)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.RoleId = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index RoleId on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Int setter. A fractional Lua value such as 12.5 stores 12.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_SkillID(System.IntPtr L) {
		object o = null;
		try {
			o = ToLua.ToObject(L, 1);
			RoleModel obj = (RoleModel)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.SkillID = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index SkillID on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Int setter for ProtoId, following the same truncating cast as RoleId.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_ProtoId(System.IntPtr L) {
		object o = null;
		try {
			o = ToLua.ToObject(L, 1);
			RoleModel obj = (RoleModel)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.ProtoId = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ProtoId on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// SceneId and SceneType are set by separate calls. Lua code that changes both makes two
	/// writes, and between them the object holds the new value of one and the old value of the
	/// other.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_SceneId(System.IntPtr L) {
		object o = null;
		try {
			o = ToLua.ToObject(L, 1);
			RoleModel obj = (RoleModel)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.SceneId = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index SceneId on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Second half of the scene pair. Its value is not checked against SceneId.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_SceneType(System.IntPtr L) {
		object o = null;
		try {
			o = ToLua.ToObject(L, 1);
			RoleModel obj = (RoleModel)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.SceneType = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index SceneType on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// String setter. Slot 2 goes through ToLua.CheckString, and the result is assigned with no
	/// trimming or length limit applied here.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Name(System.IntPtr L) {
		object o = null;
		try {
			o = ToLua.ToObject(L, 1);
			RoleModel obj = (RoleModel)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.Name = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Name on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// String path identical to Name. The two members are set by separate calls.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_NickName(System.IntPtr L) {
		object o = null;
		try {
			o = ToLua.ToObject(L, 1);
			RoleModel obj = (RoleModel)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.NickName = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index NickName on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// QianMing is a string member handled exactly like Name and NickName.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_QianMing(System.IntPtr L) {
		object o = null;
		try {
			o = ToLua.ToObject(L, 1);
			RoleModel obj = (RoleModel)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.QianMing = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index QianMing on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Int setter. A value such as 3.0 from Lua stores 3.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Dan(System.IntPtr L) {
		object o = null;
		try {
			o = ToLua.ToObject(L, 1);
			RoleModel obj = (RoleModel)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.Dan = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Dan on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Cup takes any int. This method does not compare it with MaxCup.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Cup(System.IntPtr L) {
		object o = null;
		try {
			o = ToLua.ToObject(L, 1);
			RoleModel obj = (RoleModel)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.Cup = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Cup on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// MaxCup is set independently of Cup, so nothing here stops Cup from being written higher than
	/// MaxCup.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_MaxCup(System.IntPtr L) {
		object o = null;
		try {
			o = ToLua.ToObject(L, 1);
			RoleModel obj = (RoleModel)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.MaxCup = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index MaxCup on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Nick is an int member, unlike the string NickName above. A non-numeric Lua string fails the
	/// number check instead of being stored.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Nick(System.IntPtr L) {
		object o = null;
		try {
			o = ToLua.ToObject(L, 1);
			RoleModel obj = (RoleModel)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.Nick = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Nick on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Int setter for Lv. It does not touch OldLv.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Lv(System.IntPtr L) {
		object o = null;
		try {
			o = ToLua.ToObject(L, 1);
			RoleModel obj = (RoleModel)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.Lv = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Lv on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Title is stored as an int, not text. A Lua string such as "abc" fails the number check.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Title(System.IntPtr L) {
		object o = null;
		try {
			o = ToLua.ToObject(L, 1);
			RoleModel obj = (RoleModel)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.Title = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Title on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// OldLv is not derived from Lv here. Lua must write it with its own call, and the caller
	/// chooses the order of the two writes.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_OldLv(System.IntPtr L) {
		object o = null;
		try {
			o = ToLua.ToObject(L, 1);
			RoleModel obj = (RoleModel)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.OldLv = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OldLv on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// String setter. The text is stored as given, with no lookup or validation of the icon it
	/// names.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_HeadIcon(System.IntPtr L) {
		object o = null;
		try {
			o = ToLua.ToObject(L, 1);
			RoleModel obj = (RoleModel)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.HeadIcon = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index HeadIcon on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Int setter. A Lua value of 7.99 stores 7.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_GuideParam(System.IntPtr L) {
		object o = null;
		try {
			o = ToLua.ToObject(L, 1);
			RoleModel obj = (RoleModel)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.GuideParam = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index GuideParam on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// RunesIndex accepts any int. A value like 2.0 stores 2, and no bounds check against other
	/// data happens here.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_RunesIndex(System.IntPtr L) {
		object o = null;
		try {
			o = ToLua.ToObject(L, 1);
			RoleModel obj = (RoleModel)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.RunesIndex = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index RunesIndex on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Int setter for TeamID. It does not update TeamTotal.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_TeamID(System.IntPtr L) {
		object o = null;
		try {
			o = ToLua.ToObject(L, 1);
			RoleModel obj = (RoleModel)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.TeamID = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index TeamID on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// TeamTotal is written on its own and is not compared with TeamID.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_TeamTotal(System.IntPtr L) {
		object o = null;
		try {
			o = ToLua.ToObject(L, 1);
			RoleModel obj = (RoleModel)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.TeamTotal = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index TeamTotal on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Boolean setter, same shape as autoAimMode, for CanRevMessage.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_CanRevMessage(System.IntPtr L) {
		object o = null;
		try {
			o = ToLua.ToObject(L, 1);
			RoleModel obj = (RoleModel)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.CanRevMessage = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index CanRevMessage on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Boolean setter. This callback changes CanRevFrdInvite only.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_CanRevFrdInvite(System.IntPtr L) {
		object o = null;
		try {
			o = ToLua.ToObject(L, 1);
			RoleModel obj = (RoleModel)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.CanRevFrdInvite = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index CanRevFrdInvite on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// First of three voice flags. Each flag has its own callback and is written on its own.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_CanPlayWorldVoice(System.IntPtr L) {
		object o = null;
		try {
			o = ToLua.ToObject(L, 1);
			RoleModel obj = (RoleModel)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.CanPlayWorldVoice = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index CanPlayWorldVoice on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Boolean setter for the team voice flag, separate from the world flag.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_CanPlayTeamVoice(System.IntPtr L) {
		object o = null;
		try {
			o = ToLua.ToObject(L, 1);
			RoleModel obj = (RoleModel)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.CanPlayTeamVoice = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index CanPlayTeamVoice on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Last of the voice flags. The same luaL_checkboolean path assigns CanPlayLianMengVoice.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_CanPlayLianMengVoice(System.IntPtr L) {
		object o = null;
		try {
			o = ToLua.ToObject(L, 1);
			RoleModel obj = (RoleModel)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.CanPlayLianMengVoice = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index CanPlayLianMengVoice on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Int setter. LeagueID and LeagueName below are not kept in step by this code.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_LeagueID(System.IntPtr L) {
		object o = null;
		try {
			o = ToLua.ToObject(L, 1);
			RoleModel obj = (RoleModel)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.LeagueID = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index LeagueID on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// String setter for LeagueName, written independently of LeagueID.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_LeagueName(System.IntPtr L) {
		object o = null;
		try {
			o = ToLua.ToObject(L, 1);
			RoleModel obj = (RoleModel)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.LeagueName = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index LeagueName on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Int setter for PhotoID, using the same truncating cast as the other ids.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_PhotoID(System.IntPtr L) {
		object o = null;
		try {
			o = ToLua.ToObject(L, 1);
			RoleModel obj = (RoleModel)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.PhotoID = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index PhotoID on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Unlike the int setters, this one narrows to sbyte.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_LeagueLv(System.IntPtr L) {
		object o = null;
		try {
			o = ToLua.ToObject(L, 1);
			RoleModel obj = (RoleModel)o;
			// The double is cast straight to sbyte, whose range is -128 to 127, so 5.8 becomes 5.
			// Callers must stay inside that range, because C# leaves an out-of-range
			// double-to-sbyte result unspecified in an unchecked context.
			sbyte arg0 = (sbyte)LuaDLL.luaL_checknumber(L, 2);
			obj.LeagueLv = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index LeagueLv on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Same sbyte path as LeagueLv, with the same -128 to 127 range the caller has to respect.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_LeaguePost(System.IntPtr L) {
		object o = null;
		try {
			o = ToLua.ToObject(L, 1);
			RoleModel obj = (RoleModel)o;
			sbyte arg0 = (sbyte)LuaDLL.luaL_checknumber(L, 2);
			obj.LeaguePost = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index LeaguePost on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Third sbyte setter. A Lua value of -3.7 becomes -3, since the cast truncates toward zero.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Epos(System.IntPtr L) {
		object o = null;
		try {
			o = ToLua.ToObject(L, 1);
			RoleModel obj = (RoleModel)o;
			sbyte arg0 = (sbyte)LuaDLL.luaL_checknumber(L, 2);
			obj.Epos = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Epos on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Boolean setter for IsIn5v5State, via luaL_checkboolean.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_IsIn5v5State(System.IntPtr L) {
		object o = null;
		try {
			o = ToLua.ToObject(L, 1);
			RoleModel obj = (RoleModel)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.IsIn5v5State = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index IsIn5v5State on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Int setter. A value such as 15.0 stores 15.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_PveTowerLevel(System.IntPtr L) {
		object o = null;
		try {
			o = ToLua.ToObject(L, 1);
			RoleModel obj = (RoleModel)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.PveTowerLevel = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index PveTowerLevel on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Int setter for Star, with no range check.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Star(System.IntPtr L) {
		object o = null;
		try {
			o = ToLua.ToObject(L, 1);
			RoleModel obj = (RoleModel)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.Star = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Star on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Int setter for Fensi, following the shared truncating number path.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Fensi(System.IntPtr L) {
		object o = null;
		try {
			o = ToLua.ToObject(L, 1);
			RoleModel obj = (RoleModel)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.Fensi = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Fensi on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Int setter for Guanzhu. It does not read or change Fensi.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Guanzhu(System.IntPtr L) {
		object o = null;
		try {
			o = ToLua.ToObject(L, 1);
			RoleModel obj = (RoleModel)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.Guanzhu = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Guanzhu on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Fight is stored as an int. A Lua number above 2147483647 cannot be represented, so callers
	/// should keep values inside the int range.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Fight(System.IntPtr L) {
		object o = null;
		try {
			o = ToLua.ToObject(L, 1);
			RoleModel obj = (RoleModel)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.Fight = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Fight on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Int setter for Dianzan, independent of Zan below.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Dianzan(System.IntPtr L) {
		object o = null;
		try {
			o = ToLua.ToObject(L, 1);
			RoleModel obj = (RoleModel)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.Dianzan = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Dianzan on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Int setter for Zan, written on its own call.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Zan(System.IntPtr L) {
		object o = null;
		try {
			o = ToLua.ToObject(L, 1);
			RoleModel obj = (RoleModel)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.Zan = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Zan on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Sex is stored as a plain int. This method does not limit it to any set of values.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Sex(System.IntPtr L) {
		object o = null;
		try {
			o = ToLua.ToObject(L, 1);
			RoleModel obj = (RoleModel)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.Sex = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Sex on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Pos is taken as a string, not a number or vector. Whatever text Lua passes is stored without
	/// being parsed.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Pos(System.IntPtr L) {
		object o = null;
		try {
			o = ToLua.ToObject(L, 1);
			RoleModel obj = (RoleModel)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.Pos = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Pos on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Last setter, with the same int path. Values must fit in an int, and fractions are dropped,
	/// so 99.9 stores 99.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Coin(System.IntPtr L) {
		object o = null;
		try {
			o = ToLua.ToObject(L, 1);
			RoleModel obj = (RoleModel)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.Coin = arg0;
			return 0;
		}
		catch(Exception e) {
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Coin on a nil value" : e.Message);
		}
	}
}

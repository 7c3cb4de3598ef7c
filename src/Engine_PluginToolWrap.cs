/*
 * Exposes Engine.PluginTool to Lua through tolua. Register builds the Lua class table and maps
 * each Lua name to one of the static callbacks here, plus two read-write delegate fields and a
 * read-only static Instance. When Lua calls one of these names, its callback reads the arguments
 * off the Lua stack, forwards them to the matching PluginTool member and returns how many values
 * it pushed back. Instance methods expect the object at stack slot 1, so a colon call such as
 * tool:Login() counts as one argument. Any C# exception raised while reading arguments or inside
 * the plugin call is caught and rethrown as a Lua error.
 */
using System;
using LuaInterface;

/// <summary>
/// Holds only static callbacks and no fields, so it keeps no state of its own between calls or
/// between Lua states.
/// </summary>
public class Engine_PluginToolWrap
{
	/// <summary>
	/// Run this while the Lua state is being set up, before any script touches PluginTool.
	/// BeginClass opens the class table with object as its base, the RegFunction and RegVar calls
	/// fill it, and EndClass closes it, so any new binding has to be registered between those two
	/// calls.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(Engine.PluginTool), typeof(object), null);
		// Each Lua-visible name is bound to the static wrapper of the same name. The string is
		// what scripts call, so renaming it here breaks every script that uses the old name, even
		// though the C# method is unchanged.
		L.RegFunction("GetInstance", new LuaCSFunction(Engine_PluginToolWrap.GetInstance));
		L.RegFunction("Init", new LuaCSFunction(Engine_PluginToolWrap.Init));
		L.RegFunction("OpenDebug", new LuaCSFunction(Engine_PluginToolWrap.OpenDebug));
		L.RegFunction("GetDeviceInfo", new LuaCSFunction(Engine_PluginToolWrap.GetDeviceInfo));
		L.RegFunction("InitConfig", new LuaCSFunction(Engine_PluginToolWrap.InitConfig));
		L.RegFunction("GetPlatformInfo", new LuaCSFunction(Engine_PluginToolWrap.GetPlatformInfo));
		L.RegFunction("ShowFloatBar", new LuaCSFunction(Engine_PluginToolWrap.ShowFloatBar));
		L.RegFunction("HideFloatBar", new LuaCSFunction(Engine_PluginToolWrap.HideFloatBar));
		L.RegFunction("Login", new LuaCSFunction(Engine_PluginToolWrap.Login));
		L.RegFunction("LogLoginFinish", new LuaCSFunction(Engine_PluginToolWrap.LogLoginFinish));
		L.RegFunction("LogSelectServer", new LuaCSFunction(Engine_PluginToolWrap.LogSelectServer));
		L.RegFunction("LogCreateRole", new LuaCSFunction(Engine_PluginToolWrap.LogCreateRole));
		L.RegFunction("LogEnterGame", new LuaCSFunction(Engine_PluginToolWrap.LogEnterGame));
		L.RegFunction("LogRoleLevel", new LuaCSFunction(Engine_PluginToolWrap.LogRoleLevel));
		L.RegFunction("LogRoleMatchEnter", new LuaCSFunction(Engine_PluginToolWrap.LogRoleMatchEnter));
		L.RegFunction("LogRoleStartMatch", new LuaCSFunction(Engine_PluginToolWrap.LogRoleStartMatch));
		L.RegFunction("LogRoleMatchResult", new LuaCSFunction(Engine_PluginToolWrap.LogRoleMatchResult));
		L.RegFunction("LogRoleEnterRoom", new LuaCSFunction(Engine_PluginToolWrap.LogRoleEnterRoom));
		L.RegFunction("LogRoleRoomTimeOut", new LuaCSFunction(Engine_PluginToolWrap.LogRoleRoomTimeOut));
		L.RegFunction("LogRolePickWeapon", new LuaCSFunction(Engine_PluginToolWrap.LogRolePickWeapon));
		L.RegFunction("LogRoleEnterPickWeapon", new LuaCSFunction(Engine_PluginToolWrap.LogRoleEnterPickWeapon));
		// The Lua name is spelled LogRoleLoadResouce, the same as the C# member, so scripts must
		// use this exact spelling.
		L.RegFunction("LogRoleLoadResouce", new LuaCSFunction(Engine_PluginToolWrap.LogRoleLoadResouce));
		L.RegFunction("LogRoleEnterScene", new LuaCSFunction(Engine_PluginToolWrap.LogRoleEnterScene));
		L.RegFunction("LogRoleFinishBattle", new LuaCSFunction(Engine_PluginToolWrap.LogRoleFinishBattle));
		L.RegFunction("LogRolePurchase", new LuaCSFunction(Engine_PluginToolWrap.LogRolePurchase));
		L.RegFunction("LogRoleReward", new LuaCSFunction(Engine_PluginToolWrap.LogRoleReward));
		L.RegFunction("LogRoleAddUpMode", new LuaCSFunction(Engine_PluginToolWrap.LogRoleAddUpMode));
		L.RegFunction("ShowUserCenter", new LuaCSFunction(Engine_PluginToolWrap.ShowUserCenter));
		L.RegFunction("ShowGameCenter", new LuaCSFunction(Engine_PluginToolWrap.ShowGameCenter));
		L.RegFunction("Logout", new LuaCSFunction(Engine_PluginToolWrap.Logout));
		L.RegFunction("SwitchUser", new LuaCSFunction(Engine_PluginToolWrap.SwitchUser));
		L.RegFunction("ShowExitDialog", new LuaCSFunction(Engine_PluginToolWrap.ShowExitDialog));
		L.RegFunction("Pay", new LuaCSFunction(Engine_PluginToolWrap.Pay));
		L.RegFunction("GetPower", new LuaCSFunction(Engine_PluginToolWrap.GetPower));
		L.RegFunction("GetWifiStrength", new LuaCSFunction(Engine_PluginToolWrap.GetWifiStrength));
		L.RegFunction("CopyFileOrFolder", new LuaCSFunction(Engine_PluginToolWrap.CopyFileOrFolder));
		L.RegFunction("IsSDCardExist", new LuaCSFunction(Engine_PluginToolWrap.IsSDCardExist));
		L.RegFunction("GetSDCardFreeSize", new LuaCSFunction(Engine_PluginToolWrap.GetSDCardFreeSize));
		L.RegFunction("GetCity", new LuaCSFunction(Engine_PluginToolWrap.GetCity));
		L.RegFunction("BuildPhone", new LuaCSFunction(Engine_PluginToolWrap.BuildPhone));
		L.RegFunction("Lianxi", new LuaCSFunction(Engine_PluginToolWrap.Lianxi));
		L.RegFunction("DoRest", new LuaCSFunction(Engine_PluginToolWrap.DoRest));
		L.RegFunction("GetSDCardTotleSize", new LuaCSFunction(Engine_PluginToolWrap.GetSDCardTotleSize));
		L.RegFunction("GetCurrentCopyCount", new LuaCSFunction(Engine_PluginToolWrap.GetCurrentCopyCount));
		L.RegFunction("IsCopying", new LuaCSFunction(Engine_PluginToolWrap.IsCopying));
		L.RegFunction("GetNetWorkType", new LuaCSFunction(Engine_PluginToolWrap.GetNetWorkType));
		L.RegFunction("UpdateApk", new LuaCSFunction(Engine_PluginToolWrap.UpdateApk));
		L.RegFunction("SetupApk", new LuaCSFunction(Engine_PluginToolWrap.SetupApk));
		L.RegFunction("LoadFileAsync", new LuaCSFunction(Engine_PluginToolWrap.LoadFileAsync));
		L.RegFunction("StartToRecordVoice", new LuaCSFunction(Engine_PluginToolWrap.StartToRecordVoice));
		L.RegFunction("StopTalk", new LuaCSFunction(Engine_PluginToolWrap.StopTalk));
		L.RegFunction("PlayRecordVoice", new LuaCSFunction(Engine_PluginToolWrap.PlayRecordVoice));
		L.RegFunction("GetSystemVoice", new LuaCSFunction(Engine_PluginToolWrap.GetSystemVoice));
		L.RegFunction("SetVoice", new LuaCSFunction(Engine_PluginToolWrap.SetVoice));
		L.RegFunction("ReleaseSoundResource", new LuaCSFunction(Engine_PluginToolWrap.ReleaseSoundResource));
		L.RegFunction("RestVolume", new LuaCSFunction(Engine_PluginToolWrap.RestVolume));
		L.RegFunction("DownLittleVolume", new LuaCSFunction(Engine_PluginToolWrap.DownLittleVolume));
		L.RegFunction("ShareText", new LuaCSFunction(Engine_PluginToolWrap.ShareText));
		L.RegFunction("ShareIcon", new LuaCSFunction(Engine_PluginToolWrap.ShareIcon));
		L.RegFunction("ShareImage", new LuaCSFunction(Engine_PluginToolWrap.ShareImage));
		L.RegFunction("OpenMessage", new LuaCSFunction(Engine_PluginToolWrap.OpenMessage));
		L.RegFunction("OpenPhoto", new LuaCSFunction(Engine_PluginToolWrap.OpenPhoto));
		L.RegFunction("OpenCamera", new LuaCSFunction(Engine_PluginToolWrap.OpenCamera));
		L.RegFunction("WritePhotoToFile", new LuaCSFunction(Engine_PluginToolWrap.WritePhotoToFile));
		L.RegFunction("ChatLogin", new LuaCSFunction(Engine_PluginToolWrap.ChatLogin));
		L.RegFunction("ChatModifyProfile", new LuaCSFunction(Engine_PluginToolWrap.ChatModifyProfile));
		L.RegFunction("ChatSendTextMsg", new LuaCSFunction(Engine_PluginToolWrap.ChatSendTextMsg));
		L.RegFunction("ChatSendSoundMsg", new LuaCSFunction(Engine_PluginToolWrap.ChatSendSoundMsg));
		L.RegFunction("ChatStartRecord", new LuaCSFunction(Engine_PluginToolWrap.ChatStartRecord));
		L.RegFunction("ChatStopRecord", new LuaCSFunction(Engine_PluginToolWrap.ChatStopRecord));
		L.RegFunction("ChatPlayRecord", new LuaCSFunction(Engine_PluginToolWrap.ChatPlayRecord));
		L.RegFunction("ChatStopPlayRecord", new LuaCSFunction(Engine_PluginToolWrap.ChatStopPlayRecord));
		L.RegFunction("ChatAddBlackList", new LuaCSFunction(Engine_PluginToolWrap.ChatAddBlackList));
		L.RegFunction("ChatDelBlackList", new LuaCSFunction(Engine_PluginToolWrap.ChatDelBlackList));
		L.RegFunction("ChatGetBlackList", new LuaCSFunction(Engine_PluginToolWrap.ChatGetBlackList));
		L.RegFunction("ChatJoinGroup", new LuaCSFunction(Engine_PluginToolWrap.ChatJoinGroup));
		L.RegFunction("ChatQuitGroup", new LuaCSFunction(Engine_PluginToolWrap.ChatQuitGroup));
		L.RegFunction("ChatDelGroup", new LuaCSFunction(Engine_PluginToolWrap.ChatDelGroup));
		L.RegFunction("VoiceSetLoginInfo", new LuaCSFunction(Engine_PluginToolWrap.VoiceSetLoginInfo));
		L.RegFunction("VoiceExit", new LuaCSFunction(Engine_PluginToolWrap.VoiceExit));
		L.RegFunction("VoiceJoinChannel", new LuaCSFunction(Engine_PluginToolWrap.VoiceJoinChannel));
		L.RegFunction("VoiceExitChannel", new LuaCSFunction(Engine_PluginToolWrap.VoiceExitChannel));
		L.RegFunction("VoiceKickMember", new LuaCSFunction(Engine_PluginToolWrap.VoiceKickMember));
		L.RegFunction("VoiceStartTalking", new LuaCSFunction(Engine_PluginToolWrap.VoiceStartTalking));
		L.RegFunction("VoiceStopTalking", new LuaCSFunction(Engine_PluginToolWrap.VoiceStopTalking));
		L.RegFunction("VoiceUnsilence", new LuaCSFunction(Engine_PluginToolWrap.VoiceUnsilence));
		L.RegFunction("VoiceSilence", new LuaCSFunction(Engine_PluginToolWrap.VoiceSilence));
		L.RegFunction("VoiceMute", new LuaCSFunction(Engine_PluginToolWrap.VoiceMute));
		L.RegFunction("VoiceRestore", new LuaCSFunction(Engine_PluginToolWrap.VoiceRestore));
		L.RegFunction("VoiceElevate", new LuaCSFunction(Engine_PluginToolWrap.VoiceElevate));
		L.RegFunction("VoiceDemote", new LuaCSFunction(Engine_PluginToolWrap.VoiceDemote));
		L.RegFunction("VoiceSetChannelTalkMode", new LuaCSFunction(Engine_PluginToolWrap.VoiceSetChannelTalkMode));
		L.RegFunction("GetQRCode", new LuaCSFunction(Engine_PluginToolWrap.GetQRCode));
		L.RegFunction("ShowTip", new LuaCSFunction(Engine_PluginToolWrap.ShowTip));
		L.RegFunction("ShowAlert", new LuaCSFunction(Engine_PluginToolWrap.ShowAlert));
		// Lua's New is bound to the constructor wrapper and not to GetInstance. PluginTool.New()
		// therefore always builds a separate object, while GetInstance and Instance go through the
		// class's own static accessors.
		L.RegFunction("New", new LuaCSFunction(Engine_PluginToolWrap._CreateEngine_PluginTool));
		// The __tostring metamethod routes tostring and print on a PluginTool value to tolua's
		// generic op_ToString.
		L.RegFunction("__tostring", new LuaCSFunction(LuaInterface.ToLua.op_ToString));
		// Both delegate fields get a getter and a setter, so Lua can read the current delegate or
		// replace it, including with a plain Lua function.
		L.RegVar("restoreVolume", new LuaCSFunction(Engine_PluginToolWrap.get_restoreVolume), new LuaCSFunction(Engine_PluginToolWrap.set_restoreVolume));
		L.RegVar("downLittleVoume", new LuaCSFunction(Engine_PluginToolWrap.get_downLittleVoume), new LuaCSFunction(Engine_PluginToolWrap.set_downLittleVoume));
		// Instance is given a getter and a null setter, so it is exposed to Lua for reading only.
		L.RegVar("Instance", new LuaCSFunction(Engine_PluginToolWrap.get_Instance), null);
		L.EndClass();
	}

	/// <summary>
	/// MonoPInvokeCallback lets this static method be invoked from native Lua code under
	/// ahead-of-time compilation. Every wrapper below carries it for the same reason, and every
	/// wrapper has to stay static.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateEngine_PluginTool(IntPtr L)
	{
		// result is declared outside the try so that both the success path and the catch path can
		// set the count handed back to Lua.
		int result;
		try
		{
			// lua_gettop counts the values Lua passed. New is called with a dot rather than a
			// colon, so there is no self slot, and only an empty call is accepted.
			int num = LuaDLL.lua_gettop(L);
			if (num == 0)
			{
				Engine.PluginTool obj = new Engine.PluginTool();
				// The new object is wrapped as userdata and left on the stack. The return of 1
				// makes it the call's single result.
				ToLua.PushObject(L, obj);
				result = 1;
			}
			else
			{
				// Any argument at all, for example PluginTool.New(1) with a top of 1, raises a Lua
				// error and nothing is constructed.
				result = LuaDLL.luaL_throw(L, "invalid arguments to ctor method: Engine.PluginTool.New");
			}
		}
		catch (Exception e)
		{
			// An exception from the constructor becomes a Lua error. The value from
			// toluaL_exception is returned as is so that the error reaches the calling script.
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetInstance(IntPtr L)
	{
		int result;
		try
		{
			// GetInstance is a static call made with a dot and no arguments. CheckArgsCount raises
			// a Lua error for any other count, for example PluginTool.GetInstance(tool).
			ToLua.CheckArgsCount(L, 0);
			Engine.PluginTool returnValue = Engine.PluginTool.GetInstance();
			// Whatever the static accessor returns is pushed as the only result, which is why this
			// wrapper returns 1.
			ToLua.PushObject(L, returnValue);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Init(IntPtr L)
	{
		int result;
		try
		{
			// The count of 1 is just the self slot that tool:Init() supplies. CheckObject then
			// raises a Lua error if slot 1 does not hold a PluginTool, so a dot call with no
			// object fails here.
			ToLua.CheckArgsCount(L, 1);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			bool b = pluginTool.Init();
			// The bool from Init is pushed, and returning 1 makes it the call's one result.
			// Wrappers for members whose value is not pushed return 0 instead.
			LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OpenDebug(IntPtr L)
	{
		int result;
		try
		{
			// Two slots are required: self and the flag. Calling tool:OpenDebug() with no flag
			// fails the count check before anything else runs.
			ToLua.CheckArgsCount(L, 2);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			// luaL_checkboolean reads slot 2 as a Lua boolean. Its check happens before OpenDebug
			// is called, so a rejected value never reaches the plugin.
			bool val = LuaDLL.luaL_checkboolean(L, 2);
			pluginTool.OpenDebug(val);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetDeviceInfo(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			// Nothing is pushed from this call and the wrapper returns 0, so in Lua
			// tool:GetDeviceInfo() yields no values.
			pluginTool.GetDeviceInfo();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int InitConfig(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			// Like GetDeviceInfo, this takes only self and hands nothing back to Lua.
			pluginTool.InitConfig();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetPlatformInfo(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			// No value from GetPlatformInfo is pushed, so the Lua expression evaluates to no
			// values.
			pluginTool.GetPlatformInfo();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowFloatBar(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			// ShowFloatBar and HideFloatBar take only self. Lua gets no status back from either
			// one.
			pluginTool.ShowFloatBar();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int HideFloatBar(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			pluginTool.HideFloatBar();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Login(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			// Login takes no arguments beyond self, and the wrapper reports nothing back to Lua.
			pluginTool.Login();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LogLoginFinish(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			// Slot 2 is read with CheckString. If it is rejected, a Lua error is raised before
			// LogLoginFinish runs, so the plugin never sees a half-read call.
			string memberName = ToLua.CheckString(L, 2);
			pluginTool.LogLoginFinish(memberName);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LogSelectServer(IntPtr L)
	{
		int result;
		try
		{
			// There are four slots: self, then server id, server name and passport. All three are
			// strings, so swapping two of them at the Lua call site still passes the checks; only
			// their positions tell them apart.
			ToLua.CheckArgsCount(L, 4);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			string serv_id = ToLua.CheckString(L, 2);
			string serv_name = ToLua.CheckString(L, 3);
			string passport = ToLua.CheckString(L, 4);
			pluginTool.LogSelectServer(serv_id, serv_name, passport);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LogCreateRole(IntPtr L)
	{
		int result;
		try
		{
			// There are five slots: self, then role id, role name, server id and server name, each
			// read as a string in stack order.
			ToLua.CheckArgsCount(L, 5);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			string role_id = ToLua.CheckString(L, 2);
			string role_name = ToLua.CheckString(L, 3);
			string serv_id = ToLua.CheckString(L, 4);
			string serv_name = ToLua.CheckString(L, 5);
			pluginTool.LogCreateRole(role_id, role_name, serv_id, serv_name);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LogEnterGame(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 6);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			string role_id = ToLua.CheckString(L, 2);
			string role_name = ToLua.CheckString(L, 3);
			// The level is read as a string, not a number. It sits between the role name and the
			// server id, at slot 4 of 6.
			string levelStr = ToLua.CheckString(L, 4);
			string serv_id = ToLua.CheckString(L, 5);
			string serv_name = ToLua.CheckString(L, 6);
			pluginTool.LogEnterGame(role_id, role_name, levelStr, serv_id, serv_name);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LogRoleLevel(IntPtr L)
	{
		int result;
		try
		{
			// Self, then the level and a time value, both read as strings at slots 2 and 3.
			ToLua.CheckArgsCount(L, 3);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			string levelStr = ToLua.CheckString(L, 2);
			string ctime = ToLua.CheckString(L, 3);
			pluginTool.LogRoleLevel(levelStr, ctime);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LogRoleMatchEnter(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			// This logging call carries no data beyond self.
			pluginTool.LogRoleMatchEnter();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LogRoleStartMatch(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			// Self, then two id strings in the order copyId and diffId.
			string copyId = ToLua.CheckString(L, 2);
			string diffId = ToLua.CheckString(L, 3);
			pluginTool.LogRoleStartMatch(copyId, diffId);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LogRoleMatchResult(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			// Like LogRoleMatchEnter, this takes only self and passes nothing through.
			pluginTool.LogRoleMatchResult();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LogRoleEnterRoom(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			// There is no payload; only the presence of a PluginTool at slot 1 is checked.
			pluginTool.LogRoleEnterRoom();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LogRoleRoomTimeOut(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			// Same shape as the other payload-free log wrappers: one slot and no values returned.
			pluginTool.LogRoleRoomTimeOut();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LogRolePickWeapon(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 5);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			// There are five slots: self plus main, side, special and cost. Every one is a string,
			// cost included.
			string main = ToLua.CheckString(L, 2);
			string side = ToLua.CheckString(L, 3);
			string special = ToLua.CheckString(L, 4);
			string cost = ToLua.CheckString(L, 5);
			pluginTool.LogRolePickWeapon(main, side, special, cost);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LogRoleEnterPickWeapon(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			// This takes only self. It is registered separately from LogRolePickWeapon, which
			// needs four extra strings.
			pluginTool.LogRoleEnterPickWeapon();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LogRoleLoadResouce(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			// The call takes only self and returns nothing to Lua.
			pluginTool.LogRoleLoadResouce();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LogRoleEnterScene(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			// Another single-slot log call with no arguments passed through.
			pluginTool.LogRoleEnterScene();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LogRoleFinishBattle(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 5);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			string cost = ToLua.CheckString(L, 2);
			string use_time = ToLua.CheckString(L, 3);
			// This local is named result2 because result already holds the wrapper's return count.
			// It is the fourth argument, a string, forwarded to LogRoleFinishBattle as is.
			string result2 = ToLua.CheckString(L, 4);
			string score = ToLua.CheckString(L, 5);
			pluginTool.LogRoleFinishBattle(cost, use_time, result2, score);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LogRolePurchase(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 4);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			string name = ToLua.CheckString(L, 2);
			// luaL_checknumber yields a double, and the cast to int drops the fraction toward
			// zero, so an id of 12.9 arrives as 12. The price at slot 4 stays a double.
			int id = (int)LuaDLL.luaL_checknumber(L, 3);
			double price = LuaDLL.luaL_checknumber(L, 4);
			pluginTool.LogRolePurchase(name, id, price);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LogRoleReward(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			// The amount comes first and is kept as a double, so 2.5 passes through unchanged. The
			// item id follows at slot 3.
			double num = LuaDLL.luaL_checknumber(L, 2);
			string itemid = ToLua.CheckString(L, 3);
			pluginTool.LogRoleReward(num, itemid);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LogRoleAddUpMode(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			// Self plus one item id string.
			string itemid = ToLua.CheckString(L, 2);
			pluginTool.LogRoleAddUpMode(itemid);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowUserCenter(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			// ShowUserCenter and ShowGameCenter take only self and return nothing.
			pluginTool.ShowUserCenter();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowGameCenter(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			pluginTool.ShowGameCenter();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Logout(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			// Logout and SwitchUser each take only self and report no outcome back to Lua.
			pluginTool.Logout();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SwitchUser(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			pluginTool.SwitchUser();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowExitDialog(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			// This takes only self. Nothing is pushed, so the Lua call has no return values.
			pluginTool.ShowExitDialog();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Pay(IntPtr L)
	{
		int result;
		try
		{
			// There are fourteen slots: self plus thirteen values. All arguments are checked
			// before Pay is called, so a bad value at any slot, for example slot 14, raises a Lua
			// error and no payment call is made.
			ToLua.CheckArgsCount(L, 14);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			string item_id = ToLua.CheckString(L, 2);
			string item_name = ToLua.CheckString(L, 3);
			string order_serial = ToLua.CheckString(L, 4);
			string extrasParams = ToLua.CheckString(L, 5);
			string extrasParams2 = ToLua.CheckString(L, 6);
			// count, at slot 7, is the only numeric argument, and its cast to int truncates, so
			// 3.0 becomes 3 and 2.9 becomes 2. Price, at slot 9, is read as a string like the
			// rest.
			int count = (int)LuaDLL.luaL_checknumber(L, 7);
			string currency_type = ToLua.CheckString(L, 8);
			string price = ToLua.CheckString(L, 9);
			string server_id = ToLua.CheckString(L, 10);
			string server_name = ToLua.CheckString(L, 11);
			string role_id = ToLua.CheckString(L, 12);
			string role_name = ToLua.CheckString(L, 13);
			string notify_url = ToLua.CheckString(L, 14);
			pluginTool.Pay(item_id, item_name, order_serial, extrasParams, extrasParams2, count, currency_type, price, server_id, server_name, role_id, role_name, notify_url);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetPower(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			// The float is widened to a double by lua_pushnumber, so 0.7f reaches Lua as about
			// 0.699999988 and not exactly 0.7.
			float power = pluginTool.GetPower();
			LuaDLL.lua_pushnumber(L, power);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetWifiStrength(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			int wifiStrength = pluginTool.GetWifiStrength();
			// The int is pushed with lua_pushinteger rather than as a float, so the value keeps
			// its whole-number form.
			LuaDLL.lua_pushinteger(L, wifiStrength);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int CopyFileOrFolder(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			// The source path is at slot 2 and the destination at slot 3. Passing them in the
			// other order still type-checks.
			string oldPath = ToLua.CheckString(L, 2);
			string newPath = ToLua.CheckString(L, 3);
			pluginTool.CopyFileOrFolder(oldPath, newPath);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsSDCardExist(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			// The bool is pushed as this call's only result.
			bool b = pluginTool.IsSDCardExist();
			LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetSDCardFreeSize(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			long sDCardFreeSize = pluginTool.GetSDCardFreeSize();
			// The long is pushed with tolua_pushint64 rather than lua_pushnumber, so the value is
			// handed to Lua as a 64-bit integer and not first converted to a double.
			LuaDLL.tolua_pushint64(L, sDCardFreeSize);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetCity(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			// Nothing from GetCity is pushed and the return is 0, so the Lua call yields no
			// values.
			pluginTool.GetCity();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int BuildPhone(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			// BuildPhone and Lianxi take only self and push no results.
			pluginTool.BuildPhone();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lianxi(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			pluginTool.Lianxi();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int DoRest(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			// DoRest takes only self and returns nothing to Lua.
			pluginTool.DoRest();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetSDCardTotleSize(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			long sDCardTotleSize = pluginTool.GetSDCardTotleSize();
			// As with the free size, the long goes through tolua_pushint64 and is not converted to
			// a double.
			LuaDLL.tolua_pushint64(L, sDCardTotleSize);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetCurrentCopyCount(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			// The copy count is also a long and is returned as a 64-bit value, matching the two SD
			// card size wrappers.
			long currentCopyCount = pluginTool.GetCurrentCopyCount();
			LuaDLL.tolua_pushint64(L, currentCopyCount);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsCopying(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			// The bool is returned, so Lua can poll it while a copy started through
			// CopyFileOrFolder is running.
			bool b = pluginTool.IsCopying();
			LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetNetWorkType(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			// Nothing from GetNetWorkType is pushed, so the Lua call has no return values.
			pluginTool.GetNetWorkType();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int UpdateApk(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			// Self, then url and version as strings.
			string url = ToLua.CheckString(L, 2);
			string version = ToLua.CheckString(L, 3);
			pluginTool.UpdateApk(url, version);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetupApk(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			// This takes only self and reports nothing back to Lua.
			pluginTool.SetupApk();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LoadFileAsync(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			string path = ToLua.CheckString(L, 2);
			// Despite its name, obj is read as a string, the same as path. Both are forwarded in
			// stack order.
			string obj = ToLua.CheckString(L, 3);
			pluginTool.LoadFileAsync(path, obj);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int StartToRecordVoice(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			// StartToRecordVoice and StopTalk each take only self and push nothing.
			pluginTool.StartToRecordVoice();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int StopTalk(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			pluginTool.StopTalk();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int PlayRecordVoice(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			// The file argument at slot 2 is a string passed straight to PlayRecordVoice.
			string file = ToLua.CheckString(L, 2);
			pluginTool.PlayRecordVoice(file);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetSystemVoice(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			// Nothing from GetSystemVoice is pushed and the return is 0, so the Lua call yields no
			// values.
			pluginTool.GetSystemVoice();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetVoice(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			// The single argument is taken as a string, so the Lua side passes the setting in
			// string form, not as a number.
			string arg = ToLua.CheckString(L, 2);
			pluginTool.SetVoice(arg);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ReleaseSoundResource(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			// ReleaseSoundResource, RestVolume and DownLittleVolume each take only self and push
			// nothing. They are separate from the restoreVolume and downLittleVoume fields exposed
			// below.
			pluginTool.ReleaseSoundResource();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RestVolume(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			pluginTool.RestVolume();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int DownLittleVolume(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			pluginTool.DownLittleVolume();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShareText(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			// There are three slots for each share call: self, then text and content as strings.
			// ShareIcon and ShareImage below use the same layout.
			string text = ToLua.CheckString(L, 2);
			string content = ToLua.CheckString(L, 3);
			pluginTool.ShareText(text, content);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShareIcon(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			string text = ToLua.CheckString(L, 2);
			string content = ToLua.CheckString(L, 3);
			pluginTool.ShareIcon(text, content);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShareImage(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			string text = ToLua.CheckString(L, 2);
			string content = ToLua.CheckString(L, 3);
			pluginTool.ShareImage(text, content);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OpenMessage(IntPtr L)
	{
		int result;
		try
		{
			// OpenMessage has two C# overloads, so this wrapper picks one from the argument count
			// and types instead of using a fixed CheckArgsCount.
			int num = LuaDLL.lua_gettop(L);
			// Two slots select the JSON overload, for example tool:OpenMessage(json). CheckTypes
			// has already verified slot 1 and slot 2, so the plain ToObject and ToString reads
			// that follow do not need to repeat the checks.
			if (num == 2 && TypeChecker.CheckTypes(L, 1, typeof(Engine.PluginTool), typeof(string)))
			{
				Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.ToObject(L, 1);
				string jsonData = ToLua.ToString(L, 2);
				pluginTool.OpenMessage(jsonData);
				result = 0;
			}
			else if (num == 8 && TypeChecker.CheckTypes(L, 1, typeof(Engine.PluginTool), typeof(int), typeof(Engine.PluginTool.MESSAGE_TYPE), typeof(string), typeof(string), typeof(uint), typeof(uint), typeof(uint)))
			{
				Engine.PluginTool pluginTool2 = (Engine.PluginTool)ToLua.ToObject(L, 1);
				// Numbers are read with lua_tonumber and cast. The int cast truncates toward zero,
				// so 3.7 becomes 3.
				int iconRes = (int)LuaDLL.lua_tonumber(L, 2);
				// The message type is read back with ToObject, so slot 3 must hold a value
				// CheckTypes accepted as MESSAGE_TYPE.
				Engine.PluginTool.MESSAGE_TYPE mType = (Engine.PluginTool.MESSAGE_TYPE)ToLua.ToObject(L, 3);
				string title = ToLua.ToString(L, 4);
				string content = ToLua.ToString(L, 5);
				uint btnAmount = (uint)LuaDLL.lua_tonumber(L, 6);
				uint btn_left_id = (uint)LuaDLL.lua_tonumber(L, 7);
				uint btn_right_id = (uint)LuaDLL.lua_tonumber(L, 8);
				pluginTool2.OpenMessage(iconRes, mType, title, content, btnAmount, btn_left_id, btn_right_id);
				result = 0;
			}
			else
			{
				// Any other count, or a matching count with a wrong type, raises a Lua error. For
				// example, three slots fall through to this branch.
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: Engine.PluginTool.OpenMessage");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OpenPhoto(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			// A single string argument is forwarded; OpenCamera below has the same shape.
			string arg = ToLua.CheckString(L, 2);
			pluginTool.OpenPhoto(arg);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OpenCamera(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			string arg = ToLua.CheckString(L, 2);
			pluginTool.OpenCamera(arg);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int WritePhotoToFile(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			// The byte buffer at slot 2 is read through CheckByteBuffer. The length at slot 3 is
			// passed separately and truncated to int, so 1024.0 becomes 1024.
			byte[] data = ToLua.CheckByteBuffer(L, 2);
			int length = (int)LuaDLL.luaL_checknumber(L, 3);
			pluginTool.WritePhotoToFile(data, length);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ChatLogin(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			// Self, then the user id and the display name, both as strings.
			string uid = ToLua.CheckString(L, 2);
			string name = ToLua.CheckString(L, 3);
			pluginTool.ChatLogin(uid, name);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ChatModifyProfile(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 5);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			string uid = ToLua.CheckString(L, 2);
			// The level is truncated to int, and icon and name follow at slots 4 and 5.
			int level = (int)LuaDLL.luaL_checknumber(L, 3);
			string icon = ToLua.CheckString(L, 4);
			string name = ToLua.CheckString(L, 5);
			pluginTool.ChatModifyProfile(uid, level, icon, name);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ChatSendTextMsg(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 4);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			string receiver = ToLua.CheckString(L, 2);
			// The message type at slot 3 is an int, placed between the receiver and the text.
			int type = (int)LuaDLL.luaL_checknumber(L, 3);
			string msg = ToLua.CheckString(L, 4);
			pluginTool.ChatSendTextMsg(receiver, type, msg);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ChatSendSoundMsg(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			string receiver = ToLua.CheckString(L, 2);
			// The duration is truncated to int, so 2.8 becomes 2.
			int duration = (int)LuaDLL.luaL_checknumber(L, 3);
			pluginTool.ChatSendSoundMsg(receiver, duration);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ChatStartRecord(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			// This takes only self and pushes nothing. The paired ChatStopRecord is the one that
			// returns a value.
			pluginTool.ChatStartRecord();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ChatStopRecord(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			// The bool from ChatStopRecord is pushed as the only result.
			bool b = pluginTool.ChatStopRecord();
			LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ChatPlayRecord(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			string path = ToLua.CheckString(L, 2);
			// The volume is narrowed from double to float before the call. The float that
			// ChatPlayRecord returns is widened again when it is pushed as the single result.
			float volume = (float)LuaDLL.luaL_checknumber(L, 3);
			float d = pluginTool.ChatPlayRecord(path, volume);
			LuaDLL.lua_pushnumber(L, d);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ChatStopPlayRecord(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			// The path identifies which playback to stop and is read as a string.
			string path = ToLua.CheckString(L, 2);
			pluginTool.ChatStopPlayRecord(path);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ChatAddBlackList(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			// ChatAddBlackList and ChatDelBlackList each take self plus one user id string.
			string uid = ToLua.CheckString(L, 2);
			pluginTool.ChatAddBlackList(uid);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ChatDelBlackList(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			string uid = ToLua.CheckString(L, 2);
			pluginTool.ChatDelBlackList(uid);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ChatGetBlackList(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			// Nothing is pushed, so the Lua call returns no values.
			pluginTool.ChatGetBlackList();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ChatJoinGroup(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			// The three group wrappers, join, quit and delete, each take self plus one group name
			// string.
			string name = ToLua.CheckString(L, 2);
			pluginTool.ChatJoinGroup(name);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ChatQuitGroup(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			string name = ToLua.CheckString(L, 2);
			pluginTool.ChatQuitGroup(name);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ChatDelGroup(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			string name = ToLua.CheckString(L, 2);
			pluginTool.ChatDelGroup(name);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int VoiceSetLoginInfo(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			// Self, then the server group and the member id, both as strings.
			string serverGroup = ToLua.CheckString(L, 2);
			string memberid = ToLua.CheckString(L, 3);
			pluginTool.VoiceSetLoginInfo(serverGroup, memberid);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int VoiceExit(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			// VoiceExit takes only self and pushes nothing.
			pluginTool.VoiceExit();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int VoiceJoinChannel(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			// The channel at slot 2 is a string. VoiceExitChannel below takes no channel argument.
			string channel = ToLua.CheckString(L, 2);
			pluginTool.VoiceJoinChannel(channel);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int VoiceExitChannel(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			pluginTool.VoiceExitChannel();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int VoiceKickMember(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			// Kick, unsilence, silence, elevate and demote all share this layout: self plus one
			// member id string, with nothing returned.
			string memberId = ToLua.CheckString(L, 2);
			pluginTool.VoiceKickMember(memberId);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int VoiceStartTalking(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			// VoiceStartTalking and VoiceStopTalking take only self.
			pluginTool.VoiceStartTalking();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int VoiceStopTalking(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			pluginTool.VoiceStopTalking();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int VoiceUnsilence(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			string memberId = ToLua.CheckString(L, 2);
			pluginTool.VoiceUnsilence(memberId);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int VoiceSilence(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			string memberId = ToLua.CheckString(L, 2);
			pluginTool.VoiceSilence(memberId);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int VoiceMute(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			// VoiceMute and VoiceRestore take only self and return nothing to Lua.
			pluginTool.VoiceMute();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int VoiceRestore(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			pluginTool.VoiceRestore();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int VoiceElevate(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			string memberId = ToLua.CheckString(L, 2);
			pluginTool.VoiceElevate(memberId);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int VoiceDemote(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			string memberId = ToLua.CheckString(L, 2);
			pluginTool.VoiceDemote(memberId);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int VoiceSetChannelTalkMode(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			// The mode is fetched with CheckObject and the TalkMode type, not read as a number.
			// Slot 2 must therefore hold a value tolua accepts as a TalkMode object, or a Lua
			// error is raised.
			TalkMode mode = (TalkMode)ToLua.CheckObject(L, 2, typeof(TalkMode));
			pluginTool.VoiceSetChannelTalkMode(mode);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetQRCode(IntPtr L)
	{
		int result;
		try
		{
			// Four slots: self, the text, then width and height. Both sizes are truncated to int,
			// so 256.5 becomes 256.
			ToLua.CheckArgsCount(L, 4);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			string text = ToLua.CheckString(L, 2);
			int width = (int)LuaDLL.luaL_checknumber(L, 3);
			int height = (int)LuaDLL.luaL_checknumber(L, 4);
			// Nothing from GetQRCode is pushed, so the Lua call returns no values.
			pluginTool.GetQRCode(text, width, height);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowTip(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			// One tip string follows self.
			string tip = ToLua.CheckString(L, 2);
			pluginTool.ShowTip(tip);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowAlert(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			Engine.PluginTool pluginTool = (Engine.PluginTool)ToLua.CheckObject(L, 1, typeof(Engine.PluginTool));
			// The title comes first and the tip second, both as strings. Swapping them still
			// passes the checks.
			string title = ToLua.CheckString(L, 2);
			string tip = ToLua.CheckString(L, 3);
			pluginTool.ShowAlert(title, tip);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_restoreVolume(IntPtr L)
	{
		// obj is declared before the try so the catch can tell whether slot 1 held nothing.
		object obj = null;
		int result;
		try
		{
			// Slot 1 is not type-checked here. A value of another type fails at the cast on the
			// next line, and the catch then reports the cast's own message.
			obj = ToLua.ToObject(L, 1);
			Engine.PluginTool pluginTool = (Engine.PluginTool)obj;
			Action restoreVolume = pluginTool.restoreVolume;
			// The current delegate is pushed as the single result.
			ToLua.Push(L, restoreVolume);
			result = 1;
		}
		catch (Exception e)
		{
			// If ToObject gave null, accessing the field throws. The catch then replaces the
			// message with the familiar Lua-style nil-index error, and otherwise keeps the
			// exception's own text.
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index restoreVolume on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_downLittleVoume(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Engine.PluginTool pluginTool = (Engine.PluginTool)obj;
			// This works the same way as get_restoreVolume, except the field holds an
			// Action<bool>.
			Action<bool> downLittleVoume = pluginTool.downLittleVoume;
			ToLua.Push(L, downLittleVoume);
			result = 1;
		}
		catch (Exception e)
		{
			// The nil-index message names downLittleVoume, spelled as it appears in the binding.
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index downLittleVoume on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Instance(IntPtr L)
	{
		int result;
		try
		{
			// Instance is static, so no stack slot is read. Whatever the property returns is
			// pushed as the only result.
			ToLua.PushObject(L, Engine.PluginTool.Instance);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_restoreVolume(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Engine.PluginTool pluginTool = (Engine.PluginTool)obj;
			Action restoreVolume;
			// A Lua function at slot 2 needs wrapping. Any other value is taken through
			// CheckObject as an existing Action, which raises an error if it is not one.
			if (LuaDLL.lua_type(L, 2) != LuaTypes.LUA_TFUNCTION)
			{
				restoreVolume = (Action)ToLua.CheckObject(L, 2, typeof(Action));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				// DelegateFactory builds an Action that calls back into the given Lua function.
				// This lets a script install its own handler on the C# field.
				restoreVolume = (DelegateFactory.CreateDelegate(typeof(Action), func) as Action);
			}
			// The new delegate replaces the old one outright; nothing is combined with the
			// previous handler.
			pluginTool.restoreVolume = restoreVolume;
			result = 0;
		}
		catch (Exception e)
		{
			// The error path matches the getter: a nil object gets the nil-index message, and any
			// other failure gets the exception's own text.
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index restoreVolume on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_downLittleVoume(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Engine.PluginTool pluginTool = (Engine.PluginTool)obj;
			Action<bool> action;
			// This follows the same branching as set_restoreVolume, but the delegate type is
			// Action<bool>, so a Lua function installed here receives the bool argument when the
			// field is invoked.
			if (LuaDLL.lua_type(L, 2) != LuaTypes.LUA_TFUNCTION)
			{
				action = (Action<bool>)ToLua.CheckObject(L, 2, typeof(Action<bool>));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				action = (DelegateFactory.CreateDelegate(typeof(Action<bool>), func) as Action<bool>);
			}
			// The assignment replaces any earlier handler, including one set from C#.
			pluginTool.downLittleVoume = action;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index downLittleVoume on a nil value" : e.Message);
		}
		return result;
	}
}

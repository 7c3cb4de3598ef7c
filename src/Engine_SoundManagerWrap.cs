/*
 * Exposes Engine.SoundManager to Lua scripts through ToLua. Register declares the class with
 * MonoBehaviour as its base and binds each Lua-visible method, metamethod and property to a static
 * callback in this class. Each callback receives the raw Lua state pointer and reads and
 * type-checks its arguments from the Lua stack. It then forwards them to the matching SoundManager
 * member, pushes any result and returns how many values it pushed. Instance callbacks expect the
 * SoundManager at stack index 1, which Lua's colon syntax supplies, and any C# exception is turned
 * into a Lua error by toluaL_exception rather than escaping into native code.
 */
using System;
using LuaInterface;
using UnityEngine;

/// <summary>
/// Holds no state of its own; everything Lua reaches goes through the static callbacks, and the
/// constructor below does nothing.
/// </summary>
public class Engine_SoundManagerWrap
{
	public Engine_SoundManagerWrap()
	{
	}

	/// <summary>
	/// Must run on a LuaState before any script uses these bindings. Calls between BeginClass and
	/// EndClass attach to the class opened by BeginClass, so a new RegFunction or RegVar must sit
	/// inside that pair.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		// Passing MonoBehaviour as the base type lets Lua reach members bound for the base class
		// as well as the ones registered here.
		L.BeginClass(typeof(Engine.SoundManager), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("GetInstance", new LuaInterface.LuaCSFunction(Engine_SoundManagerWrap.GetInstance));
		L.RegFunction("PlayMusicByGameObject", new LuaInterface.LuaCSFunction(Engine_SoundManagerWrap.PlayMusicByGameObject));
		L.RegFunction("PlayMusicPrevious", new LuaInterface.LuaCSFunction(Engine_SoundManagerWrap.PlayMusicPrevious));
		L.RegFunction("PlayMusic", new LuaInterface.LuaCSFunction(Engine_SoundManagerWrap.PlayMusic));
		L.RegFunction("PlayMusicId", new LuaInterface.LuaCSFunction(Engine_SoundManagerWrap.PlayMusicId));
		L.RegFunction("PlayUIBGMusic", new LuaInterface.LuaCSFunction(Engine_SoundManagerWrap.PlayUIBGMusic));
		L.RegFunction("PlayUISound", new LuaInterface.LuaCSFunction(Engine_SoundManagerWrap.PlayUISound));
		L.RegFunction("PlaySoundId", new LuaInterface.LuaCSFunction(Engine_SoundManagerWrap.PlaySoundId));
		L.RegFunction("PlaySound", new LuaInterface.LuaCSFunction(Engine_SoundManagerWrap.PlaySound));
		L.RegFunction("StopSoundAudio", new LuaInterface.LuaCSFunction(Engine_SoundManagerWrap.StopSoundAudio));
		L.RegFunction("RestoreVolume", new LuaInterface.LuaCSFunction(Engine_SoundManagerWrap.RestoreVolume));
		L.RegFunction("DownLittleVolume", new LuaInterface.LuaCSFunction(Engine_SoundManagerWrap.DownLittleVolume));
		L.RegFunction("SetListenerEnabled", new LuaInterface.LuaCSFunction(Engine_SoundManagerWrap.SetListenerEnabled));
		L.RegFunction("Destruct", new LuaInterface.LuaCSFunction(Engine_SoundManagerWrap.Destruct));
		L.RegFunction("MarkLastUseTime", new LuaInterface.LuaCSFunction(Engine_SoundManagerWrap.MarkLastUseTime));
		L.RegFunction("GetAudioClip", new LuaInterface.LuaCSFunction(Engine_SoundManagerWrap.GetAudioClip));
		L.RegFunction("AddAudioClip", new LuaInterface.LuaCSFunction(Engine_SoundManagerWrap.AddAudioClip));
		L.RegFunction("IsExistAudioClip", new LuaInterface.LuaCSFunction(Engine_SoundManagerWrap.IsExistAudioClip));
		L.RegFunction("UpdateSceneSound", new LuaInterface.LuaCSFunction(Engine_SoundManagerWrap.UpdateSceneSound));
		L.RegFunction("ClearTimeOutModel", new LuaInterface.LuaCSFunction(Engine_SoundManagerWrap.ClearTimeOutModel));
		// Routes Lua's == on two of these objects to op_Equality, so Lua gets Unity's object
		// comparison instead of plain userdata identity.
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(Engine_SoundManagerWrap.op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		// Each RegVar pairs a getter callback with a setter callback, so reading or assigning the
		// named field in Lua runs the matching get_ or set_ function below.
		L.RegVar("MAX_DIS", new LuaInterface.LuaCSFunction(Engine_SoundManagerWrap.get_MAX_DIS), new LuaInterface.LuaCSFunction(Engine_SoundManagerWrap.set_MAX_DIS));
		L.RegVar("MAX_DIS_BACK", new LuaInterface.LuaCSFunction(Engine_SoundManagerWrap.get_MAX_DIS_BACK), new LuaInterface.LuaCSFunction(Engine_SoundManagerWrap.set_MAX_DIS_BACK));
		// No setter is registered for Instance, so Lua can read it but has no callback through
		// which to assign it.
		L.RegVar("Instance", new LuaInterface.LuaCSFunction(Engine_SoundManagerWrap.get_Instance), null);
		L.RegVar("isPlayMusic", new LuaInterface.LuaCSFunction(Engine_SoundManagerWrap.get_isPlayMusic), new LuaInterface.LuaCSFunction(Engine_SoundManagerWrap.set_isPlayMusic));
		L.RegVar("isPlaySound", new LuaInterface.LuaCSFunction(Engine_SoundManagerWrap.get_isPlaySound), new LuaInterface.LuaCSFunction(Engine_SoundManagerWrap.set_isPlaySound));
		L.RegVar("SoundVol", new LuaInterface.LuaCSFunction(Engine_SoundManagerWrap.get_SoundVol), new LuaInterface.LuaCSFunction(Engine_SoundManagerWrap.set_SoundVol));
		L.RegVar("MusicVol", new LuaInterface.LuaCSFunction(Engine_SoundManagerWrap.get_MusicVol), new LuaInterface.LuaCSFunction(Engine_SoundManagerWrap.set_MusicVol));
		L.RegVar("AutoSound", new LuaInterface.LuaCSFunction(Engine_SoundManagerWrap.get_AutoSound), new LuaInterface.LuaCSFunction(Engine_SoundManagerWrap.set_AutoSound));
		L.RegVar("SoundVolume", new LuaInterface.LuaCSFunction(Engine_SoundManagerWrap.get_SoundVolume), new LuaInterface.LuaCSFunction(Engine_SoundManagerWrap.set_SoundVolume));
		L.RegVar("MusicVolume", new LuaInterface.LuaCSFunction(Engine_SoundManagerWrap.get_MusicVolume), new LuaInterface.LuaCSFunction(Engine_SoundManagerWrap.set_MusicVolume));
		L.EndClass();
	}

	/// <summary>
	/// This attribute lets ahead-of-time builds (such as IL2CPP) hand this static method to the
	/// native Lua runtime as a callback pointer. Every callback in this class carries it for the
	/// same reason.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int GetInstance(IntPtr L)
	{
		int result;
		try
		{
			// GetInstance is meant to be called with dot syntax and no arguments. A colon call
			// passes the class table as self, the count becomes 1, and CheckArgsCount raises a Lua
			// error.
			ToLua.CheckArgsCount(L, 0);
			Engine.SoundManager soundManager = Engine.SoundManager.GetInstance();
			// The result is pushed as a UnityEngine.Object so that ToLua's Unity-object push path
			// handles it. Returning 1 tells Lua that one value is on the stack.
			ToLua.Push(L, (UnityEngine.Object)soundManager);
			result = 1;
		}
		catch (Exception e)
		{
			// Converts the C# exception into a Lua error. The returned count is what Lua receives
			// in place of a normal result.
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int PlayMusicByGameObject(IntPtr L)
	{
		int result;
		try
		{
			// Seven slots means self plus six arguments: sm:PlayMusicByGameObject("bgm", go, true,
			// 0.8, 1.5, false) arrives with a stack top of 7. Any other count raises a Lua error
			// before anything is played.
			ToLua.CheckArgsCount(L, 7);
			Engine.SoundManager soundManager = (Engine.SoundManager)ToLua.CheckObject(L, 1, typeof(Engine.SoundManager));
			string soundName = ToLua.CheckString(L, 2);
			// Argument 3 must be a GameObject; CheckUnityObject raises a Lua error for any other
			// type.
			GameObject go = (GameObject)(object)ToLua.CheckUnityObject(L, 3, typeof(GameObject));
			bool isLoop = LuaDLL.luaL_checkboolean(L, 4);
			// Lua numbers arrive as doubles and are narrowed to float here and for downTime, so
			// 0.8 becomes the nearest float value.
			float volumn = (float)LuaDLL.luaL_checknumber(L, 5);
			float downTime = (float)LuaDLL.luaL_checknumber(L, 6);
			bool isKeepPlayWhenClose = LuaDLL.luaL_checkboolean(L, 7);
			soundManager.PlayMusicByGameObject(soundName, go, isLoop, volumn, downTime, isKeepPlayWhenClose);
			// Returning 0 means the Lua call yields no values.
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int PlayMusicPrevious(IntPtr L)
	{
		int result;
		try
		{
			// Only the SoundManager itself is expected. A dot call with no self gives a count of 0
			// and fails here.
			ToLua.CheckArgsCount(L, 1);
			Engine.SoundManager soundManager = (Engine.SoundManager)ToLua.CheckObject(L, 1, typeof(Engine.SoundManager));
			soundManager.PlayMusicPrevious();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int PlayMusic(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 5);
			Engine.SoundManager soundManager = (Engine.SoundManager)ToLua.CheckObject(L, 1, typeof(Engine.SoundManager));
			// Argument 2 must be a SoundVo object that came from C#; a plain Lua table fails
			// CheckObject.
			SoundVo soundVo = (SoundVo)ToLua.CheckObject(L, 2, typeof(SoundVo));
			GameObject go = (GameObject)(object)ToLua.CheckUnityObject(L, 3, typeof(GameObject));
			// Passed to the positional parameter after the GameObject; its meaning is defined by
			// SoundManager.PlayMusic, not by this wrapper.
			bool b = LuaDLL.luaL_checkboolean(L, 4);
			bool isKeepPlayWhenClose = LuaDLL.luaL_checkboolean(L, 5);
			soundManager.PlayMusic(soundVo, go, b, isKeepPlayWhenClose);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int PlayMusicId(IntPtr L)
	{
		int result;
		try
		{
			// PlayMusicId has two overloads, and they are told apart first by stack size and then
			// by argument types. A count of 2 selects the name-only form, and a count of 5 selects
			// the form with GameObject and flags.
			int num = LuaDLL.lua_gettop(L);
			if (num == 2 && TypeChecker.CheckTypes(L, 1, typeof(Engine.SoundManager), typeof(string)))
			{
				// Plain ToObject and ToString are enough in both branches because CheckTypes has
				// already confirmed each slot's type.
				Engine.SoundManager soundManager = (Engine.SoundManager)ToLua.ToObject(L, 1);
				string soundName = ToLua.ToString(L, 2);
				soundManager.PlayMusicId(soundName);
				result = 0;
			}
			else if (num == 5 && TypeChecker.CheckTypes(L, 1, typeof(Engine.SoundManager), typeof(string), typeof(GameObject), typeof(bool), typeof(bool)))
			{
				Engine.SoundManager soundManager2 = (Engine.SoundManager)ToLua.ToObject(L, 1);
				string soundName2 = ToLua.ToString(L, 2);
				GameObject go = (GameObject)ToLua.ToObject(L, 3);
				// lua_toboolean applies Lua truthiness. CheckTypes has already required real
				// booleans here, so the value is exactly what the script passed.
				bool b = LuaDLL.lua_toboolean(L, 4);
				bool isKeepPlayWhenClose = LuaDLL.lua_toboolean(L, 5);
				soundManager2.PlayMusicId(soundName2, go, b, isKeepPlayWhenClose);
				result = 0;
			}
			else
			{
				// Reached for any other shape, for example three arguments, or two where the types
				// do not match. The Lua error names the method so the script author can find the
				// bad call.
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: Engine.SoundManager.PlayMusicId");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int PlayUIBGMusic(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Engine.SoundManager soundManager = (Engine.SoundManager)ToLua.CheckObject(L, 1, typeof(Engine.SoundManager));
			soundManager.PlayUIBGMusic();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int PlayUISound(IntPtr L)
	{
		int result;
		try
		{
			// Self plus the sound name; a missing or non-string name raises a Lua error through
			// CheckString.
			ToLua.CheckArgsCount(L, 2);
			Engine.SoundManager soundManager = (Engine.SoundManager)ToLua.CheckObject(L, 1, typeof(Engine.SoundManager));
			string soundName = ToLua.CheckString(L, 2);
			soundManager.PlayUISound(soundName);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int PlaySoundId(IntPtr L)
	{
		int result;
		try
		{
			// Self plus five arguments: name, id, GameObject and two booleans.
			ToLua.CheckArgsCount(L, 6);
			Engine.SoundManager soundManager = (Engine.SoundManager)ToLua.CheckObject(L, 1, typeof(Engine.SoundManager));
			string soundName = ToLua.CheckString(L, 2);
			// The id is converted from a Lua number by truncation, so 12.9 becomes 12.
			uint soundId = (uint)LuaDLL.luaL_checknumber(L, 3);
			GameObject go = (GameObject)(object)ToLua.CheckUnityObject(L, 4, typeof(GameObject));
			bool isLoop = LuaDLL.luaL_checkboolean(L, 5);
			bool isKeepPlayWhenClose = LuaDLL.luaL_checkboolean(L, 6);
			soundManager.PlaySoundId(soundName, soundId, go, isLoop, isKeepPlayWhenClose);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int PlaySound(IntPtr L)
	{
		int result;
		try
		{
			// PlaySound is overloaded like PlayMusicId. Six slots select the SoundVo form and
			// eight select the name form that also takes two floats.
			int num = LuaDLL.lua_gettop(L);
			if (num == 6 && TypeChecker.CheckTypes(L, 1, typeof(Engine.SoundManager), typeof(SoundVo), typeof(uint), typeof(GameObject), typeof(bool), typeof(bool)))
			{
				Engine.SoundManager soundManager = (Engine.SoundManager)ToLua.ToObject(L, 1);
				SoundVo soundVo = (SoundVo)ToLua.ToObject(L, 2);
				// Truncates the Lua number to uint, as in PlaySoundId.
				uint num2 = (uint)LuaDLL.lua_tonumber(L, 3);
				GameObject go = (GameObject)ToLua.ToObject(L, 4);
				bool loop = LuaDLL.lua_toboolean(L, 5);
				bool isKeepPlayWhenClose = LuaDLL.lua_toboolean(L, 6);
				soundManager.PlaySound(soundVo, num2, go, loop, isKeepPlayWhenClose);
				result = 0;
			}
			else if (num == 8 && TypeChecker.CheckTypes(L, 1, typeof(Engine.SoundManager), typeof(string), typeof(uint), typeof(GameObject), typeof(bool), typeof(bool), typeof(float), typeof(float)))
			{
				Engine.SoundManager soundManager2 = (Engine.SoundManager)ToLua.ToObject(L, 1);
				string soundName = ToLua.ToString(L, 2);
				uint num3 = (uint)LuaDLL.lua_tonumber(L, 3);
				GameObject go2 = (GameObject)ToLua.ToObject(L, 4);
				bool loop2 = LuaDLL.lua_toboolean(L, 5);
				bool isKeepPlayWhenClose2 = LuaDLL.lua_toboolean(L, 6);
				// The seventh and eighth arguments are narrowed from double to float before being
				// passed positionally to the string overload.
				float num4 = (float)LuaDLL.lua_tonumber(L, 7);
				float num5 = (float)LuaDLL.lua_tonumber(L, 8);
				soundManager2.PlaySound(soundName, num3, go2, loop2, isKeepPlayWhenClose2, num4, num5);
				result = 0;
			}
			else
			{
				// Reached when neither the count nor the type pattern fits, for example six
				// arguments whose second is a string rather than a SoundVo.
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: Engine.SoundManager.PlaySound");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int StopSoundAudio(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Engine.SoundManager soundManager = (Engine.SoundManager)ToLua.CheckObject(L, 1, typeof(Engine.SoundManager));
			soundManager.StopSoundAudio();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int RestoreVolume(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Engine.SoundManager soundManager = (Engine.SoundManager)ToLua.CheckObject(L, 1, typeof(Engine.SoundManager));
			soundManager.RestoreVolume();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int DownLittleVolume(IntPtr L)
	{
		int result;
		try
		{
			// Self plus one boolean flag, which is forwarded unchanged to DownLittleVolume.
			ToLua.CheckArgsCount(L, 2);
			Engine.SoundManager soundManager = (Engine.SoundManager)ToLua.CheckObject(L, 1, typeof(Engine.SoundManager));
			bool b = LuaDLL.luaL_checkboolean(L, 2);
			soundManager.DownLittleVolume(b);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int SetListenerEnabled(IntPtr L)
	{
		int result;
		try
		{
			// The flag must be a real Lua boolean; luaL_checkboolean raises a Lua error for other
			// types.
			ToLua.CheckArgsCount(L, 2);
			Engine.SoundManager soundManager = (Engine.SoundManager)ToLua.CheckObject(L, 1, typeof(Engine.SoundManager));
			bool enabled = LuaDLL.luaL_checkboolean(L, 2);
			soundManager.SetListenerEnabled(enabled);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int Destruct(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Engine.SoundManager soundManager = (Engine.SoundManager)ToLua.CheckObject(L, 1, typeof(Engine.SoundManager));
			// Only forwards the call. The Lua-side reference to the object is left as it is by
			// this wrapper.
			soundManager.Destruct();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int MarkLastUseTime(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			Engine.SoundManager soundManager = (Engine.SoundManager)ToLua.CheckObject(L, 1, typeof(Engine.SoundManager));
			string soundName = ToLua.CheckString(L, 2);
			// Argument 3 must be a DateTime value pushed from C#. The boxed object returned by
			// CheckObject is unboxed by the cast.
			DateTime time = (DateTime)ToLua.CheckObject(L, 3, typeof(DateTime));
			soundManager.MarkLastUseTime(soundName, time);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int GetAudioClip(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			Engine.SoundManager soundManager = (Engine.SoundManager)ToLua.CheckObject(L, 1, typeof(Engine.SoundManager));
			string soundName = ToLua.CheckString(L, 2);
			// The clip lookup is done entirely by SoundManager. The wrapper pushes whatever comes
			// back as a Unity object and reports one return value.
			AudioClip audioClip = soundManager.GetAudioClip(soundName);
			ToLua.Push(L, (UnityEngine.Object)audioClip);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int AddAudioClip(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			Engine.SoundManager soundManager = (Engine.SoundManager)ToLua.CheckObject(L, 1, typeof(Engine.SoundManager));
			string soundName = ToLua.CheckString(L, 2);
			// The clip must be an AudioClip Unity object; other userdata fails the type check
			// before AddAudioClip is reached.
			AudioClip clip = (AudioClip)(object)ToLua.CheckUnityObject(L, 3, typeof(AudioClip));
			soundManager.AddAudioClip(soundName, clip);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int IsExistAudioClip(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			Engine.SoundManager soundManager = (Engine.SoundManager)ToLua.CheckObject(L, 1, typeof(Engine.SoundManager));
			string soundName = ToLua.CheckString(L, 2);
			bool b = soundManager.IsExistAudioClip(soundName);
			// Pushes the lookup result as a Lua boolean and returns it as the single value.
			LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int UpdateSceneSound(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			Engine.SoundManager soundManager = (Engine.SoundManager)ToLua.CheckObject(L, 1, typeof(Engine.SoundManager));
			// Both numbers are truncated toward zero on conversion to int, so 3.7 becomes 3 and
			// -3.7 becomes -3.
			int sceneMapType = (int)LuaDLL.luaL_checknumber(L, 2);
			int resUID = (int)LuaDLL.luaL_checknumber(L, 3);
			soundManager.UpdateSceneSound(sceneMapType, resUID);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int ClearTimeOutModel(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Engine.SoundManager soundManager = (Engine.SoundManager)ToLua.CheckObject(L, 1, typeof(Engine.SoundManager));
			// Only self is expected. The call is forwarded with no arguments, and nothing is
			// returned to Lua.
			soundManager.ClearTimeOutModel();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		int result;
		try
		{
			// Lua passes the two operands of == as the two stack slots.
			ToLua.CheckArgsCount(L, 2);
			// Uses plain ToObject without a type check, so an operand that is not a
			// UnityEngine.Object makes the cast throw. The exception is then reported as a Lua
			// error.
			UnityEngine.Object x = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object y = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Uses UnityEngine.Object's overloaded ==, under which a destroyed object compares
			// equal to null, not just by reference.
			bool b = x == y;
			LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_MAX_DIS(IntPtr L)
	{
		int result;
		try
		{
			// Static field, so no self is read from the stack. The int value is pushed as a Lua
			// integer.
			LuaDLL.lua_pushinteger(L, Engine.SoundManager.MAX_DIS);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_MAX_DIS_BACK(IntPtr L)
	{
		int result;
		try
		{
			LuaDLL.lua_pushinteger(L, Engine.SoundManager.MAX_DIS_BACK);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_Instance(IntPtr L)
	{
		int result;
		try
		{
			// Reads the static Instance property and pushes it as a Unity object, with no
			// arguments read.
			ToLua.Push(L, (UnityEngine.Object)Engine.SoundManager.Instance);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_isPlayMusic(IntPtr L)
	{
		// Declared outside the try so that the catch can tell a nil self apart from other
		// failures.
		object obj = null;
		int result;
		try
		{
			// When self is nil, ToObject yields null and the property read below throws. The catch
			// then replaces the message with a Lua-style indexing error.
			obj = ToLua.ToObject(L, 1);
			Engine.SoundManager soundManager = (Engine.SoundManager)obj;
			bool isPlayMusic = soundManager.isPlayMusic;
			LuaDLL.lua_pushboolean(L, isPlayMusic);
			result = 1;
		}
		catch (Exception e)
		{
			// A null obj gets the nil-index message. Any other failure, such as a wrong self type
			// making the cast throw, keeps the exception's own message.
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index isPlayMusic on a nil value" : e.Message);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_isPlaySound(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Engine.SoundManager soundManager = (Engine.SoundManager)obj;
			bool isPlaySound = soundManager.isPlaySound;
			LuaDLL.lua_pushboolean(L, isPlaySound);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index isPlaySound on a nil value" : e.Message);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_SoundVol(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Engine.SoundManager soundManager = (Engine.SoundManager)obj;
			float soundVol = soundManager.SoundVol;
			LuaDLL.lua_pushnumber(L, soundVol);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index SoundVol on a nil value" : e.Message);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_MusicVol(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Engine.SoundManager soundManager = (Engine.SoundManager)obj;
			float musicVol = soundManager.MusicVol;
			LuaDLL.lua_pushnumber(L, musicVol);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index MusicVol on a nil value" : e.Message);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_AutoSound(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Engine.SoundManager soundManager = (Engine.SoundManager)obj;
			// AutoSound is an int and is pushed as a Lua integer, unlike the float volume
			// properties, which go through lua_pushnumber.
			int autoSound = soundManager.AutoSound;
			LuaDLL.lua_pushinteger(L, autoSound);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index AutoSound on a nil value" : e.Message);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_SoundVolume(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Engine.SoundManager soundManager = (Engine.SoundManager)obj;
			// Same nil-self handling as the other instance getters; the float is pushed as a Lua
			// number.
			float soundVolume = soundManager.SoundVolume;
			LuaDLL.lua_pushnumber(L, soundVolume);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index SoundVolume on a nil value" : e.Message);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_MusicVolume(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Engine.SoundManager soundManager = (Engine.SoundManager)obj;
			float musicVolume = soundManager.MusicVolume;
			LuaDLL.lua_pushnumber(L, musicVolume);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index MusicVolume on a nil value" : e.Message);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_MAX_DIS(IntPtr L)
	{
		int result;
		try
		{
			// The new value sits at stack index 2 and index 1 is not read. A non-numeric value
			// raises a Lua error, and 250.6 is stored as 250.
			int max_DIS = (int)LuaDLL.luaL_checknumber(L, 2);
			Engine.SoundManager.MAX_DIS = max_DIS;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_MAX_DIS_BACK(IntPtr L)
	{
		int result;
		try
		{
			// Same truncating conversion as set_MAX_DIS: the value at index 2 becomes an int
			// before it is stored in the static field.
			int max_DIS_BACK = (int)LuaDLL.luaL_checknumber(L, 2);
			Engine.SoundManager.MAX_DIS_BACK = max_DIS_BACK;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_isPlayMusic(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Engine.SoundManager soundManager = (Engine.SoundManager)obj;
			// Requires a real boolean, so sm.isPlayMusic = 1 raises a Lua error instead of being
			// treated as true.
			bool isPlayMusic = LuaDLL.luaL_checkboolean(L, 2);
			soundManager.isPlayMusic = isPlayMusic;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index isPlayMusic on a nil value" : e.Message);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_isPlaySound(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Engine.SoundManager soundManager = (Engine.SoundManager)obj;
			// Same boolean check as set_isPlayMusic, applied to the sound flag.
			bool isPlaySound = LuaDLL.luaL_checkboolean(L, 2);
			soundManager.isPlaySound = isPlaySound;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index isPlaySound on a nil value" : e.Message);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_SoundVol(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Engine.SoundManager soundManager = (Engine.SoundManager)obj;
			// The value is narrowed from double to float. No range check happens here, so any
			// number reaches the property setter.
			float soundVol = (float)LuaDLL.luaL_checknumber(L, 2);
			soundManager.SoundVol = soundVol;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index SoundVol on a nil value" : e.Message);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_MusicVol(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Engine.SoundManager soundManager = (Engine.SoundManager)obj;
			float musicVol = (float)LuaDLL.luaL_checknumber(L, 2);
			soundManager.MusicVol = musicVol;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index MusicVol on a nil value" : e.Message);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_AutoSound(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Engine.SoundManager soundManager = (Engine.SoundManager)obj;
			// Truncates toward zero before assignment, so 2.9 is stored as 2.
			int autoSound = (int)LuaDLL.luaL_checknumber(L, 2);
			soundManager.AutoSound = autoSound;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index AutoSound on a nil value" : e.Message);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_SoundVolume(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Engine.SoundManager soundManager = (Engine.SoundManager)obj;
			// Like the other float setters: a number is required, it is narrowed to float and it
			// is passed on without clamping.
			float soundVolume = (float)LuaDLL.luaL_checknumber(L, 2);
			soundManager.SoundVolume = soundVolume;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index SoundVolume on a nil value" : e.Message);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_MusicVolume(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Engine.SoundManager soundManager = (Engine.SoundManager)obj;
			float musicVolume = (float)LuaDLL.luaL_checknumber(L, 2);
			soundManager.MusicVolume = musicVolume;
			result = 0;
		}
		catch (Exception e)
		{
			// A nil self produces the indexing message, and the assignment never takes place
			// because the failure happens before the store.
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index MusicVolume on a nil value" : e.Message);
		}
		return result;
	}
}

/*
 * Exposes SpriteManager to Lua through ToLua, with one static callback per C# member. Register
 * builds the Lua class table, and each callback follows the same steps: check the Lua stack
 * arguments, convert them to C# values, call SpriteManager, push any result and return how many
 * values it pushed. Every callback wraps its work in try/catch so that a C# exception becomes a
 * Lua error through toluaL_exception instead of escaping into native code. SetRawImage and
 * SetImage pick between C# overloads by argument count and type. SetMovie turns a Lua function
 * into a C# delegate.
 */
using System;
using LuaInterface;
using MMT;
using UnityEngine;
using UnityEngine.UI;

public class SpriteManagerWrap
{
	/// <summary>
	/// Call this on the LuaState during binding setup. BeginClass and EndClass bracket the
	/// registrations, so each RegFunction lands in the SpriteManager table under the same name as
	/// the C# member. New maps to the constructor wrapper, and Instance is registered with a getter
	/// but a null setter, so Lua can only read it.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(SpriteManager), typeof(System.Object));
		L.RegFunction("GetInstance", new LuaCSFunction(SpriteManagerWrap.GetInstance));
		L.RegFunction("GetSprite", new LuaCSFunction(SpriteManagerWrap.GetSprite));
		L.RegFunction("GetTexture", new LuaCSFunction(SpriteManagerWrap.GetTexture));
		L.RegFunction("SetRawImage", new LuaCSFunction(SpriteManagerWrap.SetRawImage));
		L.RegFunction("IsExistsRawImage", new LuaCSFunction(SpriteManagerWrap.IsExistsRawImage));
		L.RegFunction("SetHeadRawImage", new LuaCSFunction(SpriteManagerWrap.SetHeadRawImage));
		L.RegFunction("SetCachedImage", new LuaCSFunction(SpriteManagerWrap.SetCachedImage));
		L.RegFunction("SetImage", new LuaCSFunction(SpriteManagerWrap.SetImage));
		L.RegFunction("GetSpriteWithSize", new LuaCSFunction(SpriteManagerWrap.GetSpriteWithSize));
		L.RegFunction("SetImageWithSize", new LuaCSFunction(SpriteManagerWrap.SetImageWithSize));
		L.RegFunction("GetObject", new LuaCSFunction(SpriteManagerWrap.GetObject));
		L.RegFunction("Destory", new LuaCSFunction(SpriteManagerWrap.Destory));
		L.RegFunction("SetMovie", new LuaCSFunction(SpriteManagerWrap.SetMovie));
		L.RegFunction("New", new LuaCSFunction(SpriteManagerWrap._CreateSpriteManager));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.RegVar("Instance", new LuaCSFunction(SpriteManagerWrap.get_Instance), null);
		L.EndClass();
	}

	/// <summary>
	/// Backs SpriteManager.New. It accepts only an empty stack, pushes a new instance and returns
	/// 1. Any argument at all raises a Lua error rather than constructing.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int _CreateSpriteManager(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 0)
			{
				SpriteManager o = new SpriteManager();
				ToLua.PushObject(L, o);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to ctor method: SpriteManager.New");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Requires exactly zero arguments and pushes whatever SpriteManager.GetInstance returns. The
	/// Instance variable registered above reaches the same kind of object through a property getter
	/// instead.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetInstance(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 0);
			SpriteManager instance = SpriteManager.GetInstance();
			ToLua.PushObject(L, instance);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Stack index 1 is the receiver, so Lua must call this with colon syntax. For example,
	/// mgr:GetSprite("icon") puts 2 values on the stack, which meets CheckArgsCount(L, 2). Using
	/// dot syntax with only the name gives 1 and raises an error.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetSprite(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			SpriteManager spriteManager = (SpriteManager)ToLua.CheckObject(L, 1, typeof(SpriteManager));
			string name = ToLua.CheckString(L, 2);
			Sprite sprite = spriteManager.GetSprite(name);
			ToLua.Push(L, sprite);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Same shape as GetSprite, but it pushes the Texture that SpriteManager.GetTexture returns.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetTexture(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			SpriteManager spriteManager = (SpriteManager)ToLua.CheckObject(L, 1, typeof(SpriteManager));
			string name = ToLua.CheckString(L, 2);
			Texture texture = spriteManager.GetTexture(name);
			ToLua.Push(L, texture);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int SetRawImage(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			// Both signatures take 4 arguments, so only the type of argument 3 tells them apart.
			// The string form is tested first, and the first match decides which C# overload runs.
			if (num == 4 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(SpriteManager),
				typeof(RawImage),
				typeof(string),
				typeof(bool)
			}))
			{
				SpriteManager spriteManager = (SpriteManager)ToLua.ToObject(L, 1);
				RawImage rawImage = (RawImage)ToLua.ToObject(L, 2);
				string resName = ToLua.ToString(L, 3);
				// lua_toboolean follows Lua truthiness: nil and false become false, and any other
				// value becomes true.
				bool location = LuaDLL.lua_toboolean(L, 4);
				spriteManager.SetRawImage(rawImage, resName, location);
				result = 0;
			}
			else if (num == 4 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(SpriteManager),
				typeof(RawImage),
				typeof(int),
				typeof(bool)
			}))
			{
				SpriteManager spriteManager2 = (SpriteManager)ToLua.ToObject(L, 1);
				RawImage rawImage2 = (RawImage)ToLua.ToObject(L, 2);
				// The Lua number is truncated toward zero by the int cast, so 12.7 becomes sprite
				// id 12.
				int spriteId = (int)LuaDLL.lua_tonumber(L, 3);
				bool location2 = LuaDLL.lua_toboolean(L, 4);
				spriteManager2.SetRawImage(rawImage2, spriteId, location2);
				result = 0;
			}
			else
			{
				// Reached when the count is not 4 or argument 3 is neither a string nor a number
				// form that the checker accepts.
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: SpriteManager.SetRawImage");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Pushes the C# boolean result as a Lua boolean, so the caller gets true or false directly.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int IsExistsRawImage(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			SpriteManager spriteManager = (SpriteManager)ToLua.CheckObject(L, 1, typeof(SpriteManager));
			string resName = ToLua.CheckString(L, 2);
			bool b = spriteManager.IsExistsRawImage(resName);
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
	/// The RawImage is checked as a Unity object rather than a plain object. The boolean that
	/// SetHeadRawImage returns is passed back to Lua.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int SetHeadRawImage(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			SpriteManager spriteManager = (SpriteManager)ToLua.CheckObject(L, 1, typeof(SpriteManager));
			RawImage headIconImage = (RawImage)ToLua.CheckUnityObject(L, 2, typeof(RawImage));
			string resName = ToLua.CheckString(L, 3);
			bool b = spriteManager.SetHeadRawImage(headIconImage, resName);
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
	/// Unlike SetRawImage there is a single signature here, and luaL_checkboolean requires argument
	/// 4 to be an actual boolean rather than any truthy value.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int SetCachedImage(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 4);
			SpriteManager spriteManager = (SpriteManager)ToLua.CheckObject(L, 1, typeof(SpriteManager));
			Image image = (Image)ToLua.CheckUnityObject(L, 2, typeof(Image));
			string resName = ToLua.CheckString(L, 3);
			bool location = LuaDLL.luaL_checkboolean(L, 4);
			spriteManager.SetCachedImage(image, resName, location);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// SetImage is static on the C# side, so there is no receiver on the stack. Lua calls it with
	/// dot syntax and 2 or 3 arguments, and the optional third boolean selects the overload that
	/// takes useNative.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int SetImage(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			if (num == 2 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(Image),
				typeof(string)
			}))
			{
				Image img = (Image)ToLua.ToObject(L, 1);
				string spriteName = ToLua.ToString(L, 2);
				SpriteManager.SetImage(img, spriteName);
				result = 0;
			}
			else if (num == 3 && TypeChecker.CheckTypes(L, 1, new Type[]
			{
				typeof(Image),
				typeof(string),
				typeof(bool)
			}))
			{
				Image img2 = (Image)ToLua.ToObject(L, 1);
				string spriteName2 = ToLua.ToString(L, 2);
				bool useNative = LuaDLL.lua_toboolean(L, 3);
				SpriteManager.SetImage(img2, spriteName2, useNative);
				result = 0;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: SpriteManager.SetImage");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// The size argument is truncated to an int before the lookup, so 64.9 requests size 64.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetSpriteWithSize(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			SpriteManager spriteManager = (SpriteManager)ToLua.CheckObject(L, 1, typeof(SpriteManager));
			string text = ToLua.CheckString(L, 2);
			
			int num = (int)LuaDLL.luaL_checknumber(L, 3);
			Sprite sprite = spriteManager.GetSpriteWithSize(text, num);
			ToLua.Push(L, sprite);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int SetImageWithSize(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 4);
			SpriteManager spriteManager = (SpriteManager)ToLua.CheckObject(L, 1, typeof(SpriteManager));
			Image img = (Image)ToLua.CheckUnityObject(L, 2, typeof(Image));
			string spriteName = ToLua.CheckString(L, 3);
			int size = (int)LuaDLL.luaL_checknumber(L, 4);
			spriteManager.SetImageWithSize(img, spriteName, size);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Only the receiver is accepted. The wrapper returns 0, so the Lua caller gets no value back
	/// from this call.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetObject(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			SpriteManager spriteManager = (SpriteManager)ToLua.CheckObject(L, 1, typeof(SpriteManager));
			spriteManager.GetObject();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// The Lua name matches the C# method name exactly as spelled, so scripts must use Destory.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int Destory(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			SpriteManager spriteManager = (SpriteManager)ToLua.CheckObject(L, 1, typeof(SpriteManager));
			spriteManager.Destory();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// Takes exactly seven arguments: receiver, player GameObject, sprite name, path, alpha, finish
	/// callback and start frame. It returns the MobileMovieTexture to Lua.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int SetMovie(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 7);
			SpriteManager spriteManager = (SpriteManager)ToLua.CheckObject(L, 1, typeof(SpriteManager));
			GameObject player = (GameObject)ToLua.CheckUnityObject(L, 2, typeof(GameObject));
			string spriteName = ToLua.CheckString(L, 3);
			string path = ToLua.CheckString(L, 4);
			// The Lua number is converted to uint by a plain cast, so fractions are dropped.
			uint alpha = (uint)LuaDLL.luaL_checknumber(L, 5);
			MobileMovieTexture.OnFinished finished = null;
			// A Lua function is wrapped into an OnFinished delegate through DelegateFactory. Any
			// other value must already be an OnFinished object, or CheckObject raises an error.
			LuaTypes luaTypes = LuaDLL.lua_type(L, 6);
			if (luaTypes != LuaTypes.LUA_TFUNCTION)
			{
				finished = (MobileMovieTexture.OnFinished)ToLua.CheckObject(L, 6, typeof(MobileMovieTexture.OnFinished));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 6);
				finished = (DelegateFactory.CreateDelegate(typeof(MobileMovieTexture.OnFinished), func) as MobileMovieTexture.OnFinished);
			}
			int startFrame = (int)LuaDLL.luaL_checknumber(L, 7);
			MobileMovieTexture movieTexture = spriteManager.SetMovie(player, spriteName, path, alpha, finished, startFrame);
			ToLua.Push(L, movieTexture);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	/// <summary>
	/// As a property getter it reads no arguments and pushes SpriteManager.Instance as it is at the
	/// moment of access.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_Instance(IntPtr L)
	{
		int result;
		try
		{
			ToLua.PushObject(L, SpriteManager.Instance);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}

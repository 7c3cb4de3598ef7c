/// <summary>
/// Exposes UIShopAvatarRect to Lua, registered as a subclass of MonoBehaviour, with a drag handler,
/// Unity-aware equality, the default string conversion and a static Transform field. Each callback
/// wraps its work in try/catch and hands any exception to toluaL_exception, which raises it as a
/// Lua error instead of letting it cross the native boundary.
/// </summary>
public class UIShopAvatarRectWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UIShopAvatarRect), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("OnDrag", OnDrag);
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		L.RegVar("avatarTrans", get_avatarTrans, set_avatarTrans);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnDrag(System.IntPtr L)
	{
		try
		{
			// Exactly two stack slots are required, the component at index 1 and the
			// PointerEventData at index 2; CheckObject raises an error if either has the wrong
			// type.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UIShopAvatarRect obj = (UIShopAvatarRect)LuaInterface.ToLua.CheckObject(L, 1, typeof(UIShopAvatarRect));
			UnityEngine.EventSystems.PointerEventData arg0 = (UnityEngine.EventSystems.PointerEventData)LuaInterface.ToLua.CheckObject(L, 2, typeof(UnityEngine.EventSystems.PointerEventData));
			obj.OnDrag(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int op_Equality(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// ToObject does no type check here; the cast to UnityEngine.Object makes the
			// comparison use Unity's overloaded ==, under which a destroyed object equals null.
			UnityEngine.Object obj = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object obj2 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			bool o = obj == obj2;
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_avatarTrans(System.IntPtr L)
	{
		try
		{
			// avatarTrans is static, so the value comes from the class and is the same whichever
			// instance the script indexed.
			LuaInterface.ToLua.Push(L, UIShopAvatarRect.avatarTrans);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_avatarTrans(System.IntPtr L)
	{
		try
		{
			// Index 2 holds the assigned value and index 1 the indexed object, which is ignored
			// because the field is static.
			UnityEngine.Transform value = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Transform));
			UIShopAvatarRect.avatarTrans = value;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}
}

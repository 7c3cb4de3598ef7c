/// <summary>
/// Exposes the UGUIExtend.UGUIEventType enum to Lua scripts through the tolua LuaState API.
/// Register opens an enum table with BeginEnum, adds one read-only field per enum member plus an
/// IntToEnum converter, and closes the table with EndEnum. Every registration must sit between
/// those two calls to land in that table. Each getter is a native callback that pushes its constant
/// onto the Lua stack and returns the number of values handed back. IntToEnum turns a Lua number
/// back into the enum type, so scripts can compare it with the values the getters produce.
/// </summary>
public class UGUIExtend_UGUIEventTypeWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginEnum(typeof(UGUIExtend.UGUIEventType));
		// Passing null as the setter makes each member read-only from Lua, so scripts can read
		// these constants but cannot reassign them.
		L.RegVar("ON_POINTER_ENTER", get_ON_POINTER_ENTER, null);
		L.RegVar("ON_POINTER_EXIT", get_ON_POINTER_EXIT, null);
		L.RegVar("ON_POINTER_DOWN", get_ON_POINTER_DOWN, null);
		L.RegVar("ON_POINTER_UP", get_ON_POINTER_UP, null);
		L.RegVar("ON_POINTER_CLICK", get_ON_POINTER_CLICK, null);
		L.RegVar("ON_BEGIN_DRAG", get_ON_BEGIN_DRAG, null);
		L.RegVar("ON_DRAG", get_ON_DRAG, null);
		L.RegVar("ON_END_DRAG", get_ON_END_DRAG, null);
		L.RegVar("ON_SCROLL", get_ON_SCROLL, null);
		L.RegVar("ON_UPDATE_SELECTED", get_ON_UPDATE_SELECTED, null);
		L.RegVar("ON_DESELECT", get_ON_DESELECT, null);
		L.RegVar("ON_MOVE", get_ON_MOVE, null);
		L.RegVar("ON_SUBMIT", get_ON_SUBMIT, null);
		L.RegVar("ON_CANCEL", get_ON_CANCEL, null);
		L.RegVar("ON_END_EDIT", get_ON_END_EDIT, null);
		L.RegVar("ON_VALUE_CHANGE", get_ON_VALUE_CHANGE, null);
		L.RegVar("DEFAULT", get_DEFAULT, null);
		// IntToEnum is registered as a function on the enum table, so Lua calls it with a number
		// argument rather than reading it as a field.
		L.RegFunction("IntToEnum", IntToEnum);
		L.EndEnum();
	}

	/// <summary>
	/// MonoPInvokeCallback marks the static method as a LuaCSFunction callable from native code,
	/// which ahead-of-time compiled platforms need for callbacks passed to the Lua runtime.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_ON_POINTER_ENTER(System.IntPtr L)
	{
		// The cast to System.Enum selects the ToLua.Push overload for enums rather than one for
		// the underlying integer.
		LuaInterface.ToLua.Push(L, (System.Enum)(UGUIExtend.UGUIEventType.ON_POINTER_ENTER));
		// The return value is the count of results left on the Lua stack; each getter here pushes
		// exactly one and reads no arguments.
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_ON_POINTER_EXIT(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, (System.Enum)(UGUIExtend.UGUIEventType.ON_POINTER_EXIT));
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_ON_POINTER_DOWN(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, (System.Enum)(UGUIExtend.UGUIEventType.ON_POINTER_DOWN));
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_ON_POINTER_UP(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, (System.Enum)(UGUIExtend.UGUIEventType.ON_POINTER_UP));
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_ON_POINTER_CLICK(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, (System.Enum)(UGUIExtend.UGUIEventType.ON_POINTER_CLICK));
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_ON_BEGIN_DRAG(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, (System.Enum)(UGUIExtend.UGUIEventType.ON_BEGIN_DRAG));
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_ON_DRAG(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, (System.Enum)(UGUIExtend.UGUIEventType.ON_DRAG));
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_ON_END_DRAG(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, (System.Enum)(UGUIExtend.UGUIEventType.ON_END_DRAG));
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_ON_SCROLL(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, (System.Enum)(UGUIExtend.UGUIEventType.ON_SCROLL));
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_ON_UPDATE_SELECTED(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, (System.Enum)(UGUIExtend.UGUIEventType.ON_UPDATE_SELECTED));
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_ON_DESELECT(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, (System.Enum)(UGUIExtend.UGUIEventType.ON_DESELECT));
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_ON_MOVE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, (System.Enum)(UGUIExtend.UGUIEventType.ON_MOVE));
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_ON_SUBMIT(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, (System.Enum)(UGUIExtend.UGUIEventType.ON_SUBMIT));
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_ON_CANCEL(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, (System.Enum)(UGUIExtend.UGUIEventType.ON_CANCEL));
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_ON_END_EDIT(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, (System.Enum)(UGUIExtend.UGUIEventType.ON_END_EDIT));
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_ON_VALUE_CHANGE(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, (System.Enum)(UGUIExtend.UGUIEventType.ON_VALUE_CHANGE));
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_DEFAULT(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, (System.Enum)(UGUIExtend.UGUIEventType.DEFAULT));
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int IntToEnum(System.IntPtr L)
	{
		// lua_tonumber reads argument 1 as a double, giving 0 when it cannot be converted, and the
		// int cast truncates toward zero, so 2.9 becomes 2 and -2.9 becomes -2.
		int arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 1);
		// The enum cast does not check the value against the declared members, so an integer with
		// no named member still comes back typed as UGUIEventType.
		UGUIExtend.UGUIEventType o = (UGUIExtend.UGUIEventType)arg0;
		LuaInterface.ToLua.Push(L, (System.Enum)o);
		return 1;
	}
}

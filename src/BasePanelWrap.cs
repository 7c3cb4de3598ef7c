/// <summary>
/// Registers BasePanel with Lua so scripts can create panels and drive their load, show, close,
/// destroy and listener methods, and read or write five of their fields as properties. Every
/// callback follows the same shape: validate the Lua stack, take the instance from index 1, call or
/// assign, then return the number of values pushed. Exceptions are converted to Lua errors in each
/// catch block. No order of calls is enforced here; the Lua side decides when each panel method
/// runs.
/// </summary>
public class BasePanelWrap
{
	public BasePanelWrap()
	{
	}
	public static void Register(LuaInterface.LuaState L)
	{
		// Any name registered between BeginClass and EndClass becomes a member of the BasePanel
		// table in Lua; a C# member not registered here cannot be reached from scripts.
		L.BeginClass(typeof(BasePanel), typeof(object), null);
		L.RegFunction("load", (LuaInterface.LuaCSFunction)load);
		L.RegFunction("startUp", (LuaInterface.LuaCSFunction)startUp);
		L.RegFunction("InitPanel", (LuaInterface.LuaCSFunction)InitPanel);
		L.RegFunction("OnShow", (LuaInterface.LuaCSFunction)OnShow);
		L.RegFunction("OnClose", (LuaInterface.LuaCSFunction)OnClose);
		L.RegFunction("ShowPanel", (LuaInterface.LuaCSFunction)ShowPanel);
		L.RegFunction("ClosePanel", (LuaInterface.LuaCSFunction)ClosePanel);
		L.RegFunction("DestroyPanel", (LuaInterface.LuaCSFunction)DestroyPanel);
		L.RegFunction("StartListeners", (LuaInterface.LuaCSFunction)StartListeners);
		L.RegFunction("RemoveListeners", (LuaInterface.LuaCSFunction)RemoveListeners);
		// __tostring uses ToLua's shared op_ToString rather than a BasePanel-specific callback.
		L.RegFunction("New", (LuaInterface.LuaCSFunction)_CreateBasePanel);
		L.RegFunction("__tostring", (LuaInterface.LuaCSFunction)LuaInterface.ToLua.op_ToString);
		// Each RegVar maps a Lua field to a getter and setter below: base_self and root carry
		// GameObjects, base_name a string, and m_exist and isLoading booleans.
		L.RegVar("base_self", (LuaInterface.LuaCSFunction)get_base_self, (LuaInterface.LuaCSFunction)set_base_self);
		L.RegVar("base_name", (LuaInterface.LuaCSFunction)get_base_name, (LuaInterface.LuaCSFunction)set_base_name);
		L.RegVar("m_exist", (LuaInterface.LuaCSFunction)get_m_exist, (LuaInterface.LuaCSFunction)set_m_exist);
		L.RegVar("root", (LuaInterface.LuaCSFunction)get_root, (LuaInterface.LuaCSFunction)set_root);
		L.RegVar("isLoading", (LuaInterface.LuaCSFunction)get_isLoading, (LuaInterface.LuaCSFunction)set_isLoading);
		L.EndClass();
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateBasePanel(System.IntPtr L)
	{
		try
		{
			// As with BaseModel.New, only a zero-argument call constructs; any argument, including
			// the class table passed by colon syntax, leads to the error below.
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			if (count == 0)
			{
				BasePanel obj = new BasePanel();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: BasePanel.New");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int load(System.IntPtr L)
	{
		try
		{
			// load has two C# overloads, and the argument count picks one: panel:load() reaches
			// load(), while panel:load(x) reaches load(object) with x.
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			// CheckTypes tests without raising, so a mismatch falls through to the next branch and
			// finally to luaL_throw instead of failing inside a Check call.
			if (count == 1 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(BasePanel)))
			{
				BasePanel obj = (BasePanel)LuaInterface.ToLua.ToObject(L, 1);
				obj.load();
				return 0;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(BasePanel), typeof(object)))
			{
				BasePanel obj = (BasePanel)LuaInterface.ToLua.ToObject(L, 1);
				// ToVarObject converts the second Lua value to a .NET object with no type
				// requirement, matching the object parameter of this overload.
				object arg0 = LuaInterface.ToLua.ToVarObject(L, 2);
				obj.load(arg0);
				return 0;
			}
			else
			{
				// Three or more arguments, or a first argument that fails the BasePanel check, end
				// up here.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: BasePanel.load");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int startUp(System.IntPtr L)
	{
		try
		{
			// startUp takes exactly the instance plus one payload; CheckArgsCount raises on any
			// other count, and the catch turns that into a Lua error.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			BasePanel obj = (BasePanel)LuaInterface.ToLua.CheckObject(L, 1, typeof(BasePanel));
			object arg0 = LuaInterface.ToLua.ToVarObject(L, 2);
			obj.startUp(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int InitPanel(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			BasePanel obj = (BasePanel)LuaInterface.ToLua.CheckObject(L, 1, typeof(BasePanel));
			// CheckUnityObject requires a RectTransform at index 2; a GameObject or a different
			// component raises here instead of being converted.
			UnityEngine.RectTransform arg0 = (UnityEngine.RectTransform)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.RectTransform));
			obj.InitPanel(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int OnShow(System.IntPtr L)
	{
		try
		{
			// The lifecycle and listener callbacks from here through RemoveListeners share this
			// shape: exactly one argument, checked as BasePanel, and no values returned to Lua.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			BasePanel obj = (BasePanel)LuaInterface.ToLua.CheckObject(L, 1, typeof(BasePanel));
			obj.OnShow();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int OnClose(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			BasePanel obj = (BasePanel)LuaInterface.ToLua.CheckObject(L, 1, typeof(BasePanel));
			obj.OnClose();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int ShowPanel(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			BasePanel obj = (BasePanel)LuaInterface.ToLua.CheckObject(L, 1, typeof(BasePanel));
			// Nothing is pushed back, so the Lua call yields no values whatever ShowPanel does
			// internally.
			obj.ShowPanel();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int ClosePanel(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			BasePanel obj = (BasePanel)LuaInterface.ToLua.CheckObject(L, 1, typeof(BasePanel));
			obj.ClosePanel();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int DestroyPanel(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			BasePanel obj = (BasePanel)LuaInterface.ToLua.CheckObject(L, 1, typeof(BasePanel));
			// The wrapper only forwards the call; the Lua-side reference to obj is left as it was.
			obj.DestroyPanel();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int StartListeners(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			BasePanel obj = (BasePanel)LuaInterface.ToLua.CheckObject(L, 1, typeof(BasePanel));
			// StartListeners and RemoveListeners are independent bindings; nothing here pairs
			// them, so Lua code must balance the calls itself.
			obj.StartListeners();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int RemoveListeners(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			BasePanel obj = (BasePanel)LuaInterface.ToLua.CheckObject(L, 1, typeof(BasePanel));
			obj.RemoveListeners();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_base_self(System.IntPtr L)
	{
		object o = null;
		try
		{
			// Getters use ToObject without a type check; a non-BasePanel fails at the cast and
			// reports e.Message, while a null instance fails at the field read and reports the
			// nil-index message.
			o = LuaInterface.ToLua.ToObject(L, 1);
			BasePanel obj = (BasePanel)o;
			UnityEngine.GameObject ret = obj.base_self;
			// GameObject fields go through the general ToLua.Push, while the string and boolean
			// getters use lua_pushstring and lua_pushboolean directly.
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index base_self on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_base_name(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			BasePanel obj = (BasePanel)o;
			string ret = obj.base_name;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index base_name on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_m_exist(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			BasePanel obj = (BasePanel)o;
			bool ret = obj.m_exist;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_exist on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_root(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			BasePanel obj = (BasePanel)o;
			UnityEngine.GameObject ret = obj.root;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index root on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_isLoading(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			BasePanel obj = (BasePanel)o;
			bool ret = obj.isLoading;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index isLoading on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_base_self(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			BasePanel obj = (BasePanel)o;
			// Setters for GameObject fields check the value at index 2 with CheckUnityObject, so a
			// wrong type raises before base_self is changed.
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			obj.base_self = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index base_self on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_base_name(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			BasePanel obj = (BasePanel)o;
			// CheckString validates the second argument before the assignment, so a rejected value
			// leaves base_name as it was.
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.base_name = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index base_name on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_m_exist(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			BasePanel obj = (BasePanel)o;
			// m_exist is written only after luaL_checkboolean accepts index 2; a non-boolean
			// raises and the field is unchanged.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.m_exist = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_exist on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_root(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			BasePanel obj = (BasePanel)o;
			// Same check as base_self: root is assigned only once the second argument passes as a
			// GameObject.
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			obj.root = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index root on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_isLoading(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			BasePanel obj = (BasePanel)o;
			// isLoading is set directly from Lua; nothing in this wrapper ties it to the load
			// calls above.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.isLoading = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index isLoading on a nil value" : e.Message);
		}
	}
}

/// <summary>
/// Exposes BaseModel to Lua through ToLua: Register must run against a LuaState to build the class
/// table, bind Destruct, New and __tostring, and attach isInitData and name as properties backed by
/// getter and setter callbacks. Each callback reads its arguments from the Lua stack, acts on the
/// BaseModel instance and returns how many values it pushed. Any .NET exception is caught and
/// turned into a Lua error, so it does not cross the native callback boundary.
/// </summary>
public class BaseModelWrap
{
	public BaseModelWrap()
	{
	}
	public static void Register(LuaInterface.LuaState L)
	{
		// BeginClass and EndClass must bracket every registration; each RegFunction and RegVar
		// between them becomes a member of the BaseModel table, whose declared base is object.
		L.BeginClass(typeof(BaseModel), typeof(object), null);
		L.RegFunction("Destruct", (LuaInterface.LuaCSFunction)Destruct);
		L.RegFunction("New", (LuaInterface.LuaCSFunction)_CreateBaseModel);
		L.RegFunction("__tostring", (LuaInterface.LuaCSFunction)LuaInterface.ToLua.op_ToString);
		// RegVar pairs a getter and a setter so Lua reads and writes the member like a field; both
		// callbacks get the instance at stack index 1, and the setter also gets the new value at
		// index 2.
		L.RegVar("isInitData", (LuaInterface.LuaCSFunction)get_isInitData, (LuaInterface.LuaCSFunction)set_isInitData);
		L.RegVar("name", (LuaInterface.LuaCSFunction)get_name, (LuaInterface.LuaCSFunction)set_name);
		L.EndClass();
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateBaseModel(System.IntPtr L)
	{
		try
		{
			// Only a zero-argument call constructs; calling with colon syntax, BaseModel:New(),
			// passes the class table as an argument, so count is 1 and the error branch is taken.
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			if (count == 0)
			{
				BaseModel obj = new BaseModel();
				LuaInterface.ToLua.PushObject(L, obj);
				// Returning 1 tells Lua that one value, the new object, is on the stack as the
				// call's result.
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: BaseModel.New");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int Destruct(System.IntPtr L)
	{
		try
		{
			// Exactly one argument, the instance, is accepted; CheckObject then rejects any value
			// that is not a BaseModel before Destruct runs.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			BaseModel obj = (BaseModel)LuaInterface.ToLua.CheckObject(L, 1, typeof(BaseModel));
			obj.Destruct();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_isInitData(System.IntPtr L)
	{
		object o = null;
		try
		{
			// ToObject does no type check, unlike CheckObject in Destruct; a value of the wrong
			// type fails at the cast and is reported with e.Message, while a null instance fails
			// at the field read and gets the nil-index message instead.
			o = LuaInterface.ToLua.ToObject(L, 1);
			BaseModel obj = (BaseModel)o;
			bool ret = obj.isInitData;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index isInitData on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_name(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			BaseModel obj = (BaseModel)o;
			string ret = obj.name;
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index name on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_isInitData(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			BaseModel obj = (BaseModel)o;
			// luaL_checkboolean raises on a non-boolean second argument, so the assignment below
			// never runs and isInitData keeps its old value.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.isInitData = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index isInitData on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_name(System.IntPtr L)
	{
		object o = null;
		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			BaseModel obj = (BaseModel)o;
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.name = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index name on a nil value" : e.Message);
		}
	}
}

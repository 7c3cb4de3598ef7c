/// <summary>
/// Lets Lua scripts create a LoginModel, call its methods and read or assign its fields through
/// ToLua. Register binds each Lua-visible name to one static callback here. Each callback reads its
/// arguments from the Lua stack, works on the LoginModel in slot 1, pushes any result and returns
/// how many values it pushed. Method callbacks check the argument count and the self type first.
/// Field getters and setters take slot 1 without a type check and let the cast or the member access
/// fail instead. Every callback catches C# exceptions and passes them to toluaL_exception, so
/// failures come back to Lua as errors.
/// </summary>
public class LoginModelWrap
{
	/// <summary>
	/// Every RegFunction and RegVar call must sit between BeginClass and EndClass, because those
	/// two calls open and close the LoginModel class table that the names attach to.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		// Naming BaseModel as the base type links the two class tables, so a Lua lookup that finds
		// nothing on LoginModel can fall through to members registered for BaseModel.
		L.BeginClass(typeof(LoginModel), typeof(BaseModel), null);
		// The quoted string is the exact key Lua code uses. Changing it renames the Lua API while
		// the C# callback stays the same, and scripts that still use the old name then fail at
		// lookup.
		L.RegFunction("LoginSwitchPlatformForPC", new LuaInterface.LuaCSFunction(LoginModelWrap.LoginSwitchPlatformForPC));
		L.RegFunction("LoginSwitchPlatform", new LuaInterface.LuaCSFunction(LoginModelWrap.LoginSwitchPlatform));
		L.RegFunction("DeviceInfoCallBack", new LuaInterface.LuaCSFunction(LoginModelWrap.DeviceInfoCallBack));
		L.RegFunction("ConnectServerSocket", new LuaInterface.LuaCSFunction(LoginModelWrap.ConnectServerSocket));
		L.RegFunction("TryEnterFFA", new LuaInterface.LuaCSFunction(LoginModelWrap.TryEnterFFA));
		L.RegFunction("Relogin", new LuaInterface.LuaCSFunction(LoginModelWrap.Relogin));
		L.RegFunction("SendPositionCallBack", new LuaInterface.LuaCSFunction(LoginModelWrap.SendPositionCallBack));
		L.RegFunction("GetPosFormat", new LuaInterface.LuaCSFunction(LoginModelWrap.GetPosFormat));
		// Lua creates instances with LoginModel.New(), which is routed to _CreateLoginModel rather
		// than to a C# method of the same name.
		L.RegFunction("New", new LuaInterface.LuaCSFunction(LoginModelWrap._CreateLoginModel));
		// __tostring is the metamethod Lua's tostring uses. Here it is served by ToLua's shared
		// op_ToString instead of a callback written for LoginModel.
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		// RegVar pairs a getter with a setter: reading model.isReturnLogin runs get_isReturnLogin
		// and assigning to it runs set_isReturnLogin. Every field below is registered with both,
		// so none is read-only from Lua.
		L.RegVar("isReturnLogin", new LuaInterface.LuaCSFunction(LoginModelWrap.get_isReturnLogin), new LuaInterface.LuaCSFunction(LoginModelWrap.set_isReturnLogin));
		L.RegVar("platform", new LuaInterface.LuaCSFunction(LoginModelWrap.get_platform), new LuaInterface.LuaCSFunction(LoginModelWrap.set_platform));
		L.RegVar("platformName", new LuaInterface.LuaCSFunction(LoginModelWrap.get_platformName), new LuaInterface.LuaCSFunction(LoginModelWrap.set_platformName));
		L.RegVar("platformUid", new LuaInterface.LuaCSFunction(LoginModelWrap.get_platformUid), new LuaInterface.LuaCSFunction(LoginModelWrap.set_platformUid));
		L.RegVar("platformExt", new LuaInterface.LuaCSFunction(LoginModelWrap.get_platformExt), new LuaInterface.LuaCSFunction(LoginModelWrap.set_platformExt));
		// isSwitchUser is exposed through string accessors, as its getter and setter show, so Lua
		// reads and must assign a string, not a boolean.
		L.RegVar("isSwitchUser", new LuaInterface.LuaCSFunction(LoginModelWrap.get_isSwitchUser), new LuaInterface.LuaCSFunction(LoginModelWrap.set_isSwitchUser));
		L.RegVar("serverId", new LuaInterface.LuaCSFunction(LoginModelWrap.get_serverId), new LuaInterface.LuaCSFunction(LoginModelWrap.set_serverId));
		L.RegVar("serverPort", new LuaInterface.LuaCSFunction(LoginModelWrap.get_serverPort), new LuaInterface.LuaCSFunction(LoginModelWrap.set_serverPort));
		L.RegVar("serverName", new LuaInterface.LuaCSFunction(LoginModelWrap.get_serverName), new LuaInterface.LuaCSFunction(LoginModelWrap.set_serverName));
		L.RegVar("state", new LuaInterface.LuaCSFunction(LoginModelWrap.get_state), new LuaInterface.LuaCSFunction(LoginModelWrap.set_state));
		L.RegVar("news", new LuaInterface.LuaCSFunction(LoginModelWrap.get_news), new LuaInterface.LuaCSFunction(LoginModelWrap.set_news));
		L.RegVar("serverIP", new LuaInterface.LuaCSFunction(LoginModelWrap.get_serverIP), new LuaInterface.LuaCSFunction(LoginModelWrap.set_serverIP));
		L.RegVar("index", new LuaInterface.LuaCSFunction(LoginModelWrap.get_index), new LuaInterface.LuaCSFunction(LoginModelWrap.set_index));
		L.RegVar("version", new LuaInterface.LuaCSFunction(LoginModelWrap.get_version), new LuaInterface.LuaCSFunction(LoginModelWrap.set_version));
		L.RegVar("deviceId", new LuaInterface.LuaCSFunction(LoginModelWrap.get_deviceId), new LuaInterface.LuaCSFunction(LoginModelWrap.set_deviceId));
		L.RegVar("gameVersion", new LuaInterface.LuaCSFunction(LoginModelWrap.get_gameVersion), new LuaInterface.LuaCSFunction(LoginModelWrap.set_gameVersion));
		L.RegVar("osName", new LuaInterface.LuaCSFunction(LoginModelWrap.get_osName), new LuaInterface.LuaCSFunction(LoginModelWrap.set_osName));
		L.RegVar("osVersion", new LuaInterface.LuaCSFunction(LoginModelWrap.get_osVersion), new LuaInterface.LuaCSFunction(LoginModelWrap.set_osVersion));
		L.RegVar("deviceName", new LuaInterface.LuaCSFunction(LoginModelWrap.get_deviceName), new LuaInterface.LuaCSFunction(LoginModelWrap.set_deviceName));
		L.RegVar("deviceType", new LuaInterface.LuaCSFunction(LoginModelWrap.get_deviceType), new LuaInterface.LuaCSFunction(LoginModelWrap.set_deviceType));
		L.RegVar("screen", new LuaInterface.LuaCSFunction(LoginModelWrap.get_screen), new LuaInterface.LuaCSFunction(LoginModelWrap.set_screen));
		L.RegVar("mno", new LuaInterface.LuaCSFunction(LoginModelWrap.get_mno), new LuaInterface.LuaCSFunction(LoginModelWrap.set_mno));
		L.RegVar("nm", new LuaInterface.LuaCSFunction(LoginModelWrap.get_nm), new LuaInterface.LuaCSFunction(LoginModelWrap.set_nm));
		L.RegVar("fnId", new LuaInterface.LuaCSFunction(LoginModelWrap.get_fnId), new LuaInterface.LuaCSFunction(LoginModelWrap.set_fnId));
		L.RegVar("fnTag", new LuaInterface.LuaCSFunction(LoginModelWrap.get_fnTag), new LuaInterface.LuaCSFunction(LoginModelWrap.set_fnTag));
		L.RegVar("channel", new LuaInterface.LuaCSFunction(LoginModelWrap.get_channel), new LuaInterface.LuaCSFunction(LoginModelWrap.set_channel));
		L.RegVar("imei", new LuaInterface.LuaCSFunction(LoginModelWrap.get_imei), new LuaInterface.LuaCSFunction(LoginModelWrap.set_imei));
		L.RegVar("macadd", new LuaInterface.LuaCSFunction(LoginModelWrap.get_macadd), new LuaInterface.LuaCSFunction(LoginModelWrap.set_macadd));
		L.RegVar("fullMemory", new LuaInterface.LuaCSFunction(LoginModelWrap.get_fullMemory), new LuaInterface.LuaCSFunction(LoginModelWrap.set_fullMemory));
		L.RegVar("isCreateLog", new LuaInterface.LuaCSFunction(LoginModelWrap.get_isCreateLog), new LuaInterface.LuaCSFunction(LoginModelWrap.set_isCreateLog));
		L.RegVar("firstRole", new LuaInterface.LuaCSFunction(LoginModelWrap.get_firstRole), new LuaInterface.LuaCSFunction(LoginModelWrap.set_firstRole));
		// createRoleResult, selectedProtoId and _TimeOutId are the int fields here. Their setters
		// truncate the Lua number they receive, as traced at set_createRoleResult.
		L.RegVar("createRoleResult", new LuaInterface.LuaCSFunction(LoginModelWrap.get_createRoleResult), new LuaInterface.LuaCSFunction(LoginModelWrap.set_createRoleResult));
		L.RegVar("selectedProtoId", new LuaInterface.LuaCSFunction(LoginModelWrap.get_selectedProtoId), new LuaInterface.LuaCSFunction(LoginModelWrap.set_selectedProtoId));
		L.RegVar("roleName", new LuaInterface.LuaCSFunction(LoginModelWrap.get_roleName), new LuaInterface.LuaCSFunction(LoginModelWrap.set_roleName));
		L.RegVar("reLoginFlag", new LuaInterface.LuaCSFunction(LoginModelWrap.get_reLoginFlag), new LuaInterface.LuaCSFunction(LoginModelWrap.set_reLoginFlag));
		// The key keeps its leading underscore, so Lua must write model._TimeOutId exactly as
		// registered here.
		L.RegVar("_TimeOutId", new LuaInterface.LuaCSFunction(LoginModelWrap.get__TimeOutId), new LuaInterface.LuaCSFunction(LoginModelWrap.set__TimeOutId));
		// FlagTime is the only System.DateTime field. It uses ToLua's value push and typed object
		// check instead of the primitive push and check calls the other fields use.
		L.RegVar("FlagTime", new LuaInterface.LuaCSFunction(LoginModelWrap.get_FlagTime), new LuaInterface.LuaCSFunction(LoginModelWrap.set_FlagTime));
		L.RegVar("platformUserName", new LuaInterface.LuaCSFunction(LoginModelWrap.get_platformUserName), new LuaInterface.LuaCSFunction(LoginModelWrap.set_platformUserName));
		// EndClass closes the table opened by BeginClass, so a registration placed after this line
		// would not land on LoginModel's class table.
		L.EndClass();
	}
	/// <summary>
	/// Backs LoginModel.New. Only a call with no arguments builds an object, and 1 is returned
	/// because exactly one value, the new model, is left for Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateLoginModel(System.IntPtr L)
	{
		int result;
		try
		{
			// lua_gettop gives the number of values Lua passed. LoginModel.New() gives 0 and takes
			// the construct path, while LoginModel.New(1) gives 1 and takes the error path.
			int num = LuaInterface.LuaDLL.lua_gettop(L);
			if (num == 0)
			{
				// The parameterless constructor runs here; an exception from it reaches the catch
				// below and becomes a Lua error instead of returning an object.
				LoginModel o = new LoginModel();
				// PushObject places the new instance on the stack so the Lua side receives a
				// handle it can call LoginModel members on.
				LuaInterface.ToLua.PushObject(L, o);
				result = 1;
			}
			else
			{
				// Any nonzero count ends in a Lua error with this message, so extra constructor
				// arguments are refused rather than ignored.
				result = LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: LoginModel.New");
			}
		}
		catch (System.Exception e)
		{
			// toluaL_exception turns the C# exception into a Lua error, so the failure reaches the
			// Lua caller rather than unwinding into native code.
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Backs model:LoginSwitchPlatformForPC(). Returns 0 because the C# method gives nothing back
	/// to Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int LoginSwitchPlatformForPC(System.IntPtr L)
	{
		int result;
		try
		{
			// The count includes self, so exactly one stack value must be present. The colon call
			// passes the model alone. A dot call with no arguments gives zero values, and a call
			// with one extra argument gives two; both are rejected here.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// Unlike the field getters, CheckObject confirms slot 1 really is a LoginModel before
			// the cast, so a wrong self value fails with a type error.
			LoginModel loginModel = (LoginModel)LuaInterface.ToLua.CheckObject(L, 1, typeof(LoginModel));
			loginModel.LoginSwitchPlatformForPC();
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Works like LoginSwitchPlatformForPC: one stack value, the model, is required and nothing is
	/// returned. An exception thrown by LoginModel.LoginSwitchPlatform becomes a Lua error.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int LoginSwitchPlatform(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LoginModel loginModel = (LoginModel)LuaInterface.ToLua.CheckObject(L, 1, typeof(LoginModel));
			loginModel.LoginSwitchPlatform();
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Requires two stack values, the model and one argument, as in model:DeviceInfoCallBack(info).
	/// Slot 2 must pass ToLua's string check and is forwarded to the C# method unchanged; no value
	/// is returned to Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int DeviceInfoCallBack(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LoginModel loginModel = (LoginModel)LuaInterface.ToLua.CheckObject(L, 1, typeof(LoginModel));
			string obj = LuaInterface.ToLua.CheckString(L, 2);
			loginModel.DeviceInfoCallBack(obj);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Lua calls model:ConnectServerSocket() with no extra arguments. The callback returns 0 once
	/// the C# call returns, and only an exception thrown during that call turns into a Lua error.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int ConnectServerSocket(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LoginModel loginModel = (LoginModel)LuaInterface.ToLua.CheckObject(L, 1, typeof(LoginModel));
			loginModel.ConnectServerSocket();
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Takes the model plus one string, as in model:TryEnterFFA(token). The count check runs first,
	/// so a call without the token fails before CheckString is ever reached.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int TryEnterFFA(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LoginModel loginModel = (LoginModel)LuaInterface.ToLua.CheckObject(L, 1, typeof(LoginModel));
			string loginToken = LuaInterface.ToLua.CheckString(L, 2);
			loginModel.TryEnterFFA(loginToken);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Relogin takes no arguments beyond the model and pushes nothing. Any count other than one
	/// stack value is rejected before the model is fetched.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int Relogin(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LoginModel loginModel = (LoginModel)LuaInterface.ToLua.CheckObject(L, 1, typeof(LoginModel));
			loginModel.Relogin();
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Takes the model plus one string argument. The local is named result2 because result already
	/// holds the number of values returned to Lua, which stays 0 here.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int SendPositionCallBack(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LoginModel loginModel = (LoginModel)LuaInterface.ToLua.CheckObject(L, 1, typeof(LoginModel));
			string result2 = LuaInterface.ToLua.CheckString(L, 2);
			loginModel.SendPositionCallBack(result2);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// The one method here that returns a value: the string from LoginModel.GetPosFormat is pushed
	/// and the count 1 is returned, so local s = model:GetPosFormat(fmt) receives it.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int GetPosFormat(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LoginModel loginModel = (LoginModel)LuaInterface.ToLua.CheckObject(L, 1, typeof(LoginModel));
			string format = LuaInterface.ToLua.CheckString(L, 2);
			string s = loginModel.GetPosFormat(format);
			// The push and the returned count must agree. Returning 0 after this push would leave
			// Lua with no result, and the caller would read nil.
			LuaInterface.LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	/// <summary>
	/// Getter for isReturnLogin, run when Lua reads the field. The bool is pushed as a Lua boolean
	/// and 1 is returned.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_isReturnLogin(System.IntPtr L)
	{
		// obj is declared outside the try so the catch can tell a nil self apart from other
		// failures when it picks the error message.
		object obj = null;
		int result;
		try
		{
			// ToObject fetches slot 1 without checking its type. If slot 1 is nil, obj stays null
			// and the cast of null succeeds, so the failure comes at the field read on the next
			// step.
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LoginModel loginModel = (LoginModel)obj;
			bool b = loginModel.isReturnLogin;
			LuaInterface.LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (System.Exception e)
		{
			// When obj is null the message is the nil-index text. Otherwise the exception's own
			// text is used, for example the cast failure when slot 1 holds some other type.
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index isReturnLogin on a nil value");
		}
		return result;
	}
	/// <summary>
	/// platform is read as a string and pushed with lua_pushstring. Its error handling follows
	/// get_isReturnLogin, with platform named in the nil-index message.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_platform(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LoginModel loginModel = (LoginModel)obj;
			string s = loginModel.platform;
			LuaInterface.LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index platform on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Reads platformName and returns it to Lua as a single string value, with a count of 1.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_platformName(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LoginModel loginModel = (LoginModel)obj;
			string s = loginModel.platformName;
			LuaInterface.LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index platformName on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Pushes platformUid as a Lua string. Reading it through a nil model gives the nil-index error
	/// that names platformUid.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_platformUid(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LoginModel loginModel = (LoginModel)obj;
			string s = loginModel.platformUid;
			LuaInterface.LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index platformUid on a nil value");
		}
		return result;
	}
	/// <summary>
	/// platformExt reaches Lua as a string, and the returned count 1 matches that single push.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_platformExt(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LoginModel loginModel = (LoginModel)obj;
			string s = loginModel.platformExt;
			LuaInterface.LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index platformExt on a nil value");
		}
		return result;
	}
	/// <summary>
	/// isSwitchUser is a string field here, so Lua receives a string. In Lua, comparing a string
	/// with true or false is always false, so Lua must compare against text.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_isSwitchUser(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LoginModel loginModel = (LoginModel)obj;
			string s = loginModel.isSwitchUser;
			LuaInterface.LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index isSwitchUser on a nil value");
		}
		return result;
	}
	/// <summary>
	/// serverId is returned as a Lua string, not a Lua number, matching the string type of the C#
	/// field.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_serverId(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LoginModel loginModel = (LoginModel)obj;
			string s = loginModel.serverId;
			LuaInterface.LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index serverId on a nil value");
		}
		return result;
	}
	/// <summary>
	/// serverPort is a string on the C# side and is pushed as one. For example, a field holding
	/// "8080" reads back in Lua as the string "8080", not the number.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_serverPort(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LoginModel loginModel = (LoginModel)obj;
			string s = loginModel.serverPort;
			LuaInterface.LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index serverPort on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Pushes serverName as one string value; a nil model produces the message naming serverName.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_serverName(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LoginModel loginModel = (LoginModel)obj;
			string s = loginModel.serverName;
			LuaInterface.LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index serverName on a nil value");
		}
		return result;
	}
	/// <summary>
	/// state is a string field pushed with lua_pushstring, and any error is reported under the name
	/// state.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_state(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LoginModel loginModel = (LoginModel)obj;
			string s = loginModel.state;
			LuaInterface.LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index state on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Returns the news string to Lua. A nil model gives the nil-index message that names news.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_news(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LoginModel loginModel = (LoginModel)obj;
			string s = loginModel.news;
			LuaInterface.LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index news on a nil value");
		}
		return result;
	}
	/// <summary>
	/// serverIP is pushed as a string, matching set_serverIP, which reads its value through
	/// CheckString.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_serverIP(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LoginModel loginModel = (LoginModel)obj;
			string s = loginModel.serverIP;
			LuaInterface.LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index serverIP on a nil value");
		}
		return result;
	}
	/// <summary>
	/// index is a string field, so Lua receives text rather than a number. The nil-index message
	/// reads "index on a nil value".
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_index(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LoginModel loginModel = (LoginModel)obj;
			string s = loginModel.index;
			LuaInterface.LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index index on a nil value");
		}
		return result;
	}
	/// <summary>
	/// version is returned to Lua as a string, with 1 as the count of pushed values.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_version(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LoginModel loginModel = (LoginModel)obj;
			string s = loginModel.version;
			LuaInterface.LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index version on a nil value");
		}
		return result;
	}
	/// <summary>
	/// deviceId is pushed to Lua as a string value read straight from the model.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_deviceId(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LoginModel loginModel = (LoginModel)obj;
			string s = loginModel.deviceId;
			LuaInterface.LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index deviceId on a nil value");
		}
		return result;
	}
	/// <summary>
	/// gameVersion is read from the model and pushed as a single Lua string.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_gameVersion(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LoginModel loginModel = (LoginModel)obj;
			string s = loginModel.gameVersion;
			LuaInterface.LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index gameVersion on a nil value");
		}
		return result;
	}
	/// <summary>
	/// osName goes back to Lua as a string; a failed read reports osName in its message.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_osName(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LoginModel loginModel = (LoginModel)obj;
			string s = loginModel.osName;
			LuaInterface.LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index osName on a nil value");
		}
		return result;
	}
	/// <summary>
	/// osVersion goes back to Lua as a string; a failed read reports osVersion in its message.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_osVersion(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LoginModel loginModel = (LoginModel)obj;
			string s = loginModel.osVersion;
			LuaInterface.LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index osVersion on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Pushes deviceName as a string and returns the count 1.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_deviceName(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LoginModel loginModel = (LoginModel)obj;
			string s = loginModel.deviceName;
			LuaInterface.LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index deviceName on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Pushes deviceType as a string and returns the count 1.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_deviceType(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LoginModel loginModel = (LoginModel)obj;
			string s = loginModel.deviceType;
			LuaInterface.LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index deviceType on a nil value");
		}
		return result;
	}
	/// <summary>
	/// screen is a string field, so Lua gets the stored text exactly as it is.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_screen(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LoginModel loginModel = (LoginModel)obj;
			string s = loginModel.screen;
			LuaInterface.LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index screen on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Pushes mno as a Lua string; the catch names mno when the model is nil.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_mno(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LoginModel loginModel = (LoginModel)obj;
			string s = loginModel.mno;
			LuaInterface.LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index mno on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Pushes nm as a Lua string; the catch names nm in its nil-index message.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_nm(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LoginModel loginModel = (LoginModel)obj;
			string s = loginModel.nm;
			LuaInterface.LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index nm on a nil value");
		}
		return result;
	}
	/// <summary>
	/// fnId is read from the model and pushed as a string.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_fnId(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LoginModel loginModel = (LoginModel)obj;
			string s = loginModel.fnId;
			LuaInterface.LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index fnId on a nil value");
		}
		return result;
	}
	/// <summary>
	/// fnTag is read from the model and pushed as a string.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_fnTag(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LoginModel loginModel = (LoginModel)obj;
			string s = loginModel.fnTag;
			LuaInterface.LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index fnTag on a nil value");
		}
		return result;
	}
	/// <summary>
	/// channel is read and pushed as a string, returning one value to Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_channel(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LoginModel loginModel = (LoginModel)obj;
			string s = loginModel.channel;
			LuaInterface.LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index channel on a nil value");
		}
		return result;
	}
	/// <summary>
	/// imei is read from the model and pushed as a string; errors name imei.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_imei(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LoginModel loginModel = (LoginModel)obj;
			string s = loginModel.imei;
			LuaInterface.LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index imei on a nil value");
		}
		return result;
	}
	/// <summary>
	/// macadd is pushed as a string; errors name macadd.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_macadd(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LoginModel loginModel = (LoginModel)obj;
			string s = loginModel.macadd;
			LuaInterface.LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index macadd on a nil value");
		}
		return result;
	}
	/// <summary>
	/// fullMemory is a string field, so Lua receives text, not a number, even when the text holds
	/// digits.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_fullMemory(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LoginModel loginModel = (LoginModel)obj;
			string s = loginModel.fullMemory;
			LuaInterface.LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index fullMemory on a nil value");
		}
		return result;
	}
	/// <summary>
	/// isCreateLog is a bool, pushed with lua_pushboolean so Lua sees true or false.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_isCreateLog(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LoginModel loginModel = (LoginModel)obj;
			bool b = loginModel.isCreateLog;
			LuaInterface.LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index isCreateLog on a nil value");
		}
		return result;
	}
	/// <summary>
	/// firstRole is a bool and reaches Lua as a boolean value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_firstRole(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LoginModel loginModel = (LoginModel)obj;
			bool b = loginModel.firstRole;
			LuaInterface.LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index firstRole on a nil value");
		}
		return result;
	}
	/// <summary>
	/// createRoleResult is an int and is pushed with lua_pushinteger, so Lua reads it as a number.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_createRoleResult(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LoginModel loginModel = (LoginModel)obj;
			int num = loginModel.createRoleResult;
			LuaInterface.LuaDLL.lua_pushinteger(L, num);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index createRoleResult on a nil value");
		}
		return result;
	}
	/// <summary>
	/// selectedProtoId is pushed as a Lua number through lua_pushinteger.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_selectedProtoId(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LoginModel loginModel = (LoginModel)obj;
			int num = loginModel.selectedProtoId;
			LuaInterface.LuaDLL.lua_pushinteger(L, num);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index selectedProtoId on a nil value");
		}
		return result;
	}
	/// <summary>
	/// roleName is pushed as a string; a nil model is reported under roleName.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_roleName(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LoginModel loginModel = (LoginModel)obj;
			string s = loginModel.roleName;
			LuaInterface.LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index roleName on a nil value");
		}
		return result;
	}
	/// <summary>
	/// reLoginFlag is a bool and is pushed as a Lua boolean.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_reLoginFlag(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LoginModel loginModel = (LoginModel)obj;
			bool b = loginModel.reLoginFlag;
			LuaInterface.LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index reLoginFlag on a nil value");
		}
		return result;
	}
	/// <summary>
	/// _TimeOutId is an int and is returned to Lua as a number through lua_pushinteger.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get__TimeOutId(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LoginModel loginModel = (LoginModel)obj;
			int num = loginModel._TimeOutId;
			LuaInterface.LuaDLL.lua_pushinteger(L, num);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index _TimeOutId on a nil value");
		}
		return result;
	}
	/// <summary>
	/// FlagTime is a System.DateTime struct, which has no Lua primitive counterpart.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_FlagTime(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LoginModel loginModel = (LoginModel)obj;
			System.DateTime valueType = loginModel.FlagTime;
			// PushValue handles value types, so the DateTime is pushed through ToLua's value path
			// rather than a string, number or boolean push.
			LuaInterface.ToLua.PushValue(L, valueType);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index FlagTime on a nil value");
		}
		return result;
	}
	/// <summary>
	/// platformUserName is pushed as a string; errors name platformUserName.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_platformUserName(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LoginModel loginModel = (LoginModel)obj;
			string s = loginModel.platformUserName;
			LuaInterface.LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index platformUserName on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Setter for isReturnLogin, run when Lua assigns the field. Slot 1 holds the model and slot 2
	/// the new value. Nothing is pushed, so 0 is returned.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_isReturnLogin(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// A nil model leaves obj null, so the failure comes at the field write and the catch
			// reports it as indexing a nil value.
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LoginModel loginModel = (LoginModel)obj;
			// luaL_checkboolean raises a type error for a value that is not a boolean, so
			// model.isReturnLogin = 1 fails instead of storing true.
			bool isReturnLogin = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			loginModel.isReturnLogin = isReturnLogin;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index isReturnLogin on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Stores slot 2 into platform after ToLua's string check, and returns 0 because an assignment
	/// yields no value to Lua.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_platform(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LoginModel loginModel = (LoginModel)obj;
			string platform = LuaInterface.ToLua.CheckString(L, 2);
			loginModel.platform = platform;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index platform on a nil value");
		}
		return result;
	}
	/// <summary>
	/// platformName is written from slot 2, which must pass CheckString before the field changes.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_platformName(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LoginModel loginModel = (LoginModel)obj;
			string platformName = LuaInterface.ToLua.CheckString(L, 2);
			loginModel.platformName = platformName;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index platformName on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Writes platformUid from the string in slot 2. The field stays unchanged if the check or the
	/// cast throws.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_platformUid(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LoginModel loginModel = (LoginModel)obj;
			string platformUid = LuaInterface.ToLua.CheckString(L, 2);
			loginModel.platformUid = platformUid;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index platformUid on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Writes platformExt from a string in slot 2; a nil model is reported under the platformExt
	/// name.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_platformExt(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LoginModel loginModel = (LoginModel)obj;
			string platformExt = LuaInterface.ToLua.CheckString(L, 2);
			loginModel.platformExt = platformExt;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index platformExt on a nil value");
		}
		return result;
	}
	/// <summary>
	/// isSwitchUser's setter goes through CheckString like the other text fields, not through a
	/// boolean check.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_isSwitchUser(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LoginModel loginModel = (LoginModel)obj;
			string isSwitchUser = LuaInterface.ToLua.CheckString(L, 2);
			loginModel.isSwitchUser = isSwitchUser;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index isSwitchUser on a nil value");
		}
		return result;
	}
	/// <summary>
	/// serverId is assigned from slot 2 as a string, matching its string getter.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_serverId(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LoginModel loginModel = (LoginModel)obj;
			string serverId = LuaInterface.ToLua.CheckString(L, 2);
			loginModel.serverId = serverId;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index serverId on a nil value");
		}
		return result;
	}
	/// <summary>
	/// serverPort is read through CheckString, not luaL_checknumber, because the field is a string.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_serverPort(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LoginModel loginModel = (LoginModel)obj;
			string serverPort = LuaInterface.ToLua.CheckString(L, 2);
			loginModel.serverPort = serverPort;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index serverPort on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Writes serverName from the string in slot 2 and pushes nothing back.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_serverName(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LoginModel loginModel = (LoginModel)obj;
			string serverName = LuaInterface.ToLua.CheckString(L, 2);
			loginModel.serverName = serverName;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index serverName on a nil value");
		}
		return result;
	}
	/// <summary>
	/// state is assigned from slot 2 after the string check; errors name state.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_state(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LoginModel loginModel = (LoginModel)obj;
			string state = LuaInterface.ToLua.CheckString(L, 2);
			loginModel.state = state;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index state on a nil value");
		}
		return result;
	}
	/// <summary>
	/// news is assigned from the string in slot 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_news(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LoginModel loginModel = (LoginModel)obj;
			string news = LuaInterface.ToLua.CheckString(L, 2);
			loginModel.news = news;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index news on a nil value");
		}
		return result;
	}
	/// <summary>
	/// serverIP is assigned from the string in slot 2; its getter pushes the same text back.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_serverIP(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LoginModel loginModel = (LoginModel)obj;
			string serverIP = LuaInterface.ToLua.CheckString(L, 2);
			loginModel.serverIP = serverIP;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index serverIP on a nil value");
		}
		return result;
	}
	/// <summary>
	/// index is stored as text from slot 2; errors read "index on a nil value".
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_index(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LoginModel loginModel = (LoginModel)obj;
			string index = LuaInterface.ToLua.CheckString(L, 2);
			loginModel.index = index;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index index on a nil value");
		}
		return result;
	}
	/// <summary>
	/// version is assigned from the string in slot 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_version(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LoginModel loginModel = (LoginModel)obj;
			string version = LuaInterface.ToLua.CheckString(L, 2);
			loginModel.version = version;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index version on a nil value");
		}
		return result;
	}
	/// <summary>
	/// deviceId is assigned from the string in slot 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_deviceId(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LoginModel loginModel = (LoginModel)obj;
			string deviceId = LuaInterface.ToLua.CheckString(L, 2);
			loginModel.deviceId = deviceId;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index deviceId on a nil value");
		}
		return result;
	}
	/// <summary>
	/// gameVersion is assigned from the string in slot 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_gameVersion(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LoginModel loginModel = (LoginModel)obj;
			string gameVersion = LuaInterface.ToLua.CheckString(L, 2);
			loginModel.gameVersion = gameVersion;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index gameVersion on a nil value");
		}
		return result;
	}
	/// <summary>
	/// osName is assigned from the string in slot 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_osName(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LoginModel loginModel = (LoginModel)obj;
			string osName = LuaInterface.ToLua.CheckString(L, 2);
			loginModel.osName = osName;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index osName on a nil value");
		}
		return result;
	}
	/// <summary>
	/// osVersion is assigned from the string in slot 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_osVersion(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LoginModel loginModel = (LoginModel)obj;
			string osVersion = LuaInterface.ToLua.CheckString(L, 2);
			loginModel.osVersion = osVersion;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index osVersion on a nil value");
		}
		return result;
	}
	/// <summary>
	/// deviceName is assigned from the string in slot 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_deviceName(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LoginModel loginModel = (LoginModel)obj;
			string deviceName = LuaInterface.ToLua.CheckString(L, 2);
			loginModel.deviceName = deviceName;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index deviceName on a nil value");
		}
		return result;
	}
	/// <summary>
	/// deviceType is assigned from the string in slot 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_deviceType(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LoginModel loginModel = (LoginModel)obj;
			string deviceType = LuaInterface.ToLua.CheckString(L, 2);
			loginModel.deviceType = deviceType;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index deviceType on a nil value");
		}
		return result;
	}
	/// <summary>
	/// screen is assigned from the string in slot 2 and stored as is.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_screen(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LoginModel loginModel = (LoginModel)obj;
			string screen = LuaInterface.ToLua.CheckString(L, 2);
			loginModel.screen = screen;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index screen on a nil value");
		}
		return result;
	}
	/// <summary>
	/// mno is assigned from the string in slot 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_mno(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LoginModel loginModel = (LoginModel)obj;
			string mno = LuaInterface.ToLua.CheckString(L, 2);
			loginModel.mno = mno;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index mno on a nil value");
		}
		return result;
	}
	/// <summary>
	/// nm is assigned from the string in slot 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_nm(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LoginModel loginModel = (LoginModel)obj;
			string nm = LuaInterface.ToLua.CheckString(L, 2);
			loginModel.nm = nm;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index nm on a nil value");
		}
		return result;
	}
	/// <summary>
	/// fnId is assigned from the string in slot 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_fnId(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LoginModel loginModel = (LoginModel)obj;
			string fnId = LuaInterface.ToLua.CheckString(L, 2);
			loginModel.fnId = fnId;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index fnId on a nil value");
		}
		return result;
	}
	/// <summary>
	/// fnTag is assigned from the string in slot 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_fnTag(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LoginModel loginModel = (LoginModel)obj;
			string fnTag = LuaInterface.ToLua.CheckString(L, 2);
			loginModel.fnTag = fnTag;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index fnTag on a nil value");
		}
		return result;
	}
	/// <summary>
	/// channel is assigned from the string in slot 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_channel(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LoginModel loginModel = (LoginModel)obj;
			string channel = LuaInterface.ToLua.CheckString(L, 2);
			loginModel.channel = channel;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index channel on a nil value");
		}
		return result;
	}
	/// <summary>
	/// imei is assigned from the string in slot 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_imei(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LoginModel loginModel = (LoginModel)obj;
			string imei = LuaInterface.ToLua.CheckString(L, 2);
			loginModel.imei = imei;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index imei on a nil value");
		}
		return result;
	}
	/// <summary>
	/// macadd is assigned from the string in slot 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_macadd(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LoginModel loginModel = (LoginModel)obj;
			string macadd = LuaInterface.ToLua.CheckString(L, 2);
			loginModel.macadd = macadd;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index macadd on a nil value");
		}
		return result;
	}
	/// <summary>
	/// fullMemory is stored as text, so Lua must assign a string here even for a numeric amount.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_fullMemory(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LoginModel loginModel = (LoginModel)obj;
			string fullMemory = LuaInterface.ToLua.CheckString(L, 2);
			loginModel.fullMemory = fullMemory;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index fullMemory on a nil value");
		}
		return result;
	}
	/// <summary>
	/// isCreateLog takes its value through luaL_checkboolean, so only a Lua boolean is accepted.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_isCreateLog(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LoginModel loginModel = (LoginModel)obj;
			bool isCreateLog = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			loginModel.isCreateLog = isCreateLog;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index isCreateLog on a nil value");
		}
		return result;
	}
	/// <summary>
	/// firstRole is set from a Lua boolean in slot 2; any other type raises a type error.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_firstRole(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LoginModel loginModel = (LoginModel)obj;
			bool firstRole = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			loginModel.firstRole = firstRole;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index firstRole on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Setter for the int field createRoleResult. Slot 2 is read as a Lua number and then converted
	/// to int.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_createRoleResult(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LoginModel loginModel = (LoginModel)obj;
			// The (int) cast drops any fraction toward zero: 3.7 stores 3 and -3.7 stores -3. In
			// standard Lua, luaL_checknumber also accepts a numeric string, so "5" stores 5.
			int createRoleResult = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			loginModel.createRoleResult = createRoleResult;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index createRoleResult on a nil value");
		}
		return result;
	}
	/// <summary>
	/// selectedProtoId gets the same truncation as createRoleResult: 12.0 stores 12, and 12.9 also
	/// stores 12.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_selectedProtoId(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LoginModel loginModel = (LoginModel)obj;
			int selectedProtoId = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			loginModel.selectedProtoId = selectedProtoId;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index selectedProtoId on a nil value");
		}
		return result;
	}
	/// <summary>
	/// roleName is assigned from the string in slot 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_roleName(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LoginModel loginModel = (LoginModel)obj;
			string roleName = LuaInterface.ToLua.CheckString(L, 2);
			loginModel.roleName = roleName;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index roleName on a nil value");
		}
		return result;
	}
	/// <summary>
	/// reLoginFlag is set from a Lua boolean in slot 2.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_reLoginFlag(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LoginModel loginModel = (LoginModel)obj;
			bool reLoginFlag = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			loginModel.reLoginFlag = reLoginFlag;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index reLoginFlag on a nil value");
		}
		return result;
	}
	/// <summary>
	/// _TimeOutId is read as a Lua number and truncated by the int cast, so 4.5 stores 4.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set__TimeOutId(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LoginModel loginModel = (LoginModel)obj;
			int _TimeOutId = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			loginModel._TimeOutId = _TimeOutId;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index _TimeOutId on a nil value");
		}
		return result;
	}
	/// <summary>
	/// Setter for the DateTime field FlagTime; slot 2 must hold a value ToLua recognizes as
	/// System.DateTime.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_FlagTime(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LoginModel loginModel = (LoginModel)obj;
			// CheckObject verifies the type before the unboxing cast, so a mismatched value fails
			// inside the check rather than at the cast.
			System.DateTime flagTime = (System.DateTime)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.DateTime));
			loginModel.FlagTime = flagTime;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index FlagTime on a nil value");
		}
		return result;
	}
	/// <summary>
	/// platformUserName is assigned from the string in slot 2; errors name platformUserName.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_platformUserName(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LoginModel loginModel = (LoginModel)obj;
			string platformUserName = LuaInterface.ToLua.CheckString(L, 2);
			loginModel.platformUserName = platformUserName;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index platformUserName on a nil value");
		}
		return result;
	}
}

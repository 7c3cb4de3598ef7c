using System.IO;
using LuaInterface;

namespace LuaFramework
{
    /// <summary>
    /// Owns the Lua VM: it is made with every wrap bound when the manager wakes, and C# calls into
    /// Lua go through CallFunction.
    /// </summary>
    public class LuaManager : Manager
    {
        internal LuaState lua;

        void Awake()
        {
            lua = new LuaState();
            LuaBinder.Bind(lua);
        }

        /// <summary>
        /// Starts the VM and runs the Lua entry, Main() of Lua/Main.lua, when the framework has one.
        /// </summary>
        public void InitStart()
        {
            lua.Start();
            string main = AppConst.FrameworkRoot + "/Lua/Main.lua";
            if (File.Exists(main))
            {
                lua.DoFile(main);
                CallFunction("Main");
            }
        }

        /// <summary>
        /// Calls the global Lua function of that dotted name (e.g. "Time.getServerTime") and returns
        /// its results; null (with tolua's warning) when no script defines it.
        /// </summary>
        public object[] CallFunction(string funcName, params object[] args)
        {
            LuaFunction func = lua.GetFunction(funcName);
            if (func == null) return null;
            try
            {
                return func.Call(args);
            }
            finally
            {
                func.Dispose();
            }
        }

        void OnDestroy()
        {
            lua.Dispose();
            lua = null;
        }
    }
}

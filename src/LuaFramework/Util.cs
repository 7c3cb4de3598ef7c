namespace LuaFramework
{
    public static class Util
    {
        /// <summary>
        /// Calls the Lua function module.func with the arguments; null when no script defines it.
        /// </summary>
        public static object[] CallMethod(string module, string func, params object[] args)
        {
            return LuaHelper.GetLuaManager().CallFunction(module + "." + func, args);
        }
    }
}

/*
 * Holds the Lua paths and debug switches: source folders under Application.dataPath, a platform
 * folder under persistentDataPath, and its mobdebug subfolder.
 */
using UnityEngine;

public static class LuaConst
{
    /// <summary>
    /// Lua代码目录
    /// </summary>
    public static string luaDir = Application.dataPath + "/LuaFramework/Lua";
    /// <summary>
    /// ToLua目录
    /// </summary>
    public static string toluaDir = Application.dataPath + "/LuaFramework/ToLua/Lua";

    public static string osDir = "Android";

    /// <summary>
    /// Static fields initialize in textual order, so osDir must stay declared above this line. The
    /// result is persistentDataPath/Android/Lua.
    /// </summary>
    public static string luaResDir = string.Format("{0}/{1}/Lua", Application.persistentDataPath, osDir);

    public static string zbsDir = luaResDir + "/mobdebug/";

    /// <summary>
    /// 开启LuaSocket调试
    /// </summary>
    public static bool openLuaSocket = true;

    public static bool openZbsDebugger = false;
}

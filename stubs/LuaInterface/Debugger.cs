// Stand-in for tolua#'s Debugger (LuaInterface): formatted logging through UnityEngine.Debug.
namespace LuaInterface;

public static class Debugger
{
    public static bool useLog = true;

    static string Format(string msg, object[] args) => args == null || args.Length == 0 ? msg : string.Format(msg, args);

    public static void Log(string msg, params object[] args)
    {
        if (useLog) UnityEngine.Debug.Log(Format(msg, args));
    }

    public static void LogError(string msg, params object[] args) => UnityEngine.Debug.LogError(Format(msg, args));
}

// Stand-in for Unity's Debug (UnityEngine): log lines with a level prefix on standard error; DrawLine draws nothing.
using System;

namespace UnityEngine;

public static class Debug
{
    static void Write(string level, object message) => Console.Error.WriteLine("[" + level + "] " + (message ?? "Null"));

    public static void Log(object message) => Write("Log", message);
    /// <summary>
    /// The context object is ignored.
    /// </summary>
    public static void Log(object message, Object context) => Write("Log", message);
    public static void LogWarning(object message) => Write("Warning", message);
    public static void LogError(object message) => Write("Error", message);
    public static void LogFormat(string format, params object[] args) => Write("Log", string.Format(format, args));
    public static void LogWarningFormat(string format, params object[] args) => Write("Warning", string.Format(format, args));
    public static void LogErrorFormat(string format, params object[] args) => Write("Error", string.Format(format, args));
    public static void LogException(Exception exception) => Write("Exception", exception);

    public static void DrawLine(Vector3 start, Vector3 end) { }
    public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
}

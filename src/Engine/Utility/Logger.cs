using UnityEngine;

namespace Engine.Utility
{
    /// <summary>
    /// The game's log: messages go to the engine's log with their level.
    /// </summary>
    public static class Logger
    {
        public static void Log(string msg, Object context = null)
        {
            Debug.Log(msg, context);
        }

        /// <summary>
        /// The message in the given colour (rich text, as the console shows it).
        /// </summary>
        public static void Log(string msg, Color color)
        {
            Debug.Log(HtmlUtil.StringDebugColor(msg, color));
        }

        public static void Log(params string[] parts)
        {
            Debug.Log(string.Join(" ", parts));
        }

        public static void LogWarn(string msg)
        {
            Debug.LogWarning(msg);
        }

        public static void LogError(string msg)
        {
            Debug.LogError(msg);
        }
    }
}

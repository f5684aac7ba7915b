// Stand-in of Unity's Debug: writes log lines to the console and raises LogReceived for tests.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Context arguments are ignored, and lines go to the console, with warnings and errors sent to
    /// stderr with their type prefixed.
    /// </summary>
    public static class Debug
    {
        /// <summary>Raised for every line logged (type, message); tests capture logs through it.</summary>
        public static event Action<LogType, string> LogReceived;

        public static void Log(object message) => Write(LogType.Log, message);

        public static void Log(object message, Object context) => Write(LogType.Log, message);

        public static void LogWarning(object message) => Write(LogType.Warning, message);

        public static void LogWarning(object message, Object context) => Write(LogType.Warning, message);

        public static void LogError(object message) => Write(LogType.Error, message);

        public static void LogError(object message, Object context) => Write(LogType.Error, message);

        public static void LogException(Exception exception) => Write(LogType.Exception, exception);

        public static void LogException(Exception exception, Object context) => Write(LogType.Exception, exception);

        private static void Write(LogType type, object message)
        {
            string text = message is Exception e ? e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace : message?.ToString() ?? "Null";
            (type == LogType.Log ? Console.Out : Console.Error).WriteLine(type == LogType.Log ? text : type + ": " + text);
            LogReceived?.Invoke(type, text);
        }
    }
}

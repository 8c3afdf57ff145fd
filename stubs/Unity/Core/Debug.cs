// Stand-in for the Unity engine: the console. Every message goes to standard output and to Application.logMessageReceived;
// the setting UNITY_LOG_STACK=1 adds the stack of logged exceptions.
using System;

namespace UnityEngine
{
    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Debug
    {
        public static bool isDebugBuild => true;
        public static bool developerConsoleVisible { get; set; }

        public static void Log(object message) => Write(LogType.Log, message);
        public static void Log(object message, Object context) => Write(LogType.Log, message);
        public static void LogFormat(string format, params object[] args) => Write(LogType.Log, string.Format(format, args));
        public static void LogWarning(object message) => Write(LogType.Warning, message);
        public static void LogWarning(object message, Object context) => Write(LogType.Warning, message);
        public static void LogWarningFormat(string format, params object[] args) => Write(LogType.Warning, string.Format(format, args));
        public static void LogError(object message) => Write(LogType.Error, message);
        public static void LogError(object message, Object context) => Write(LogType.Error, message);
        public static void LogErrorFormat(string format, params object[] args) => Write(LogType.Error, string.Format(format, args));
        public static void LogException(Exception exception) => Write(LogType.Exception, exception, exception?.StackTrace);
        public static void LogException(Exception exception, Object context) => LogException(exception);
        public static void LogAssertion(object message) => Write(LogType.Assert, message);

        public static void Assert(bool condition)
        {
            if (!condition) Write(LogType.Assert, "Assertion failed");
        }

        public static void Assert(bool condition, object message)
        {
            if (!condition) Write(LogType.Assert, message);
        }

        /// <summary>
        /// These draw nothing and Break does not pause, where Unity draws in the Scene view and
        /// pauses the editor.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration = 0f) { }
        public static void DrawRay(Vector3 start, Vector3 dir) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration = 0f) { }
        public static void Break() { }

        /// <summary>
        /// Messages other than exceptions reach logMessageReceived with an empty stack trace, where
        /// Unity passes the calling stack.
        /// </summary>
        private static void Write(LogType type, object message, string stackTrace = "")
        {
            var text = message is Exception e ? $"{e.GetType().Name}: {e.Message}" : message?.ToString() ?? "Null";
            if (message is Exception ex && Environment.GetEnvironmentVariable("UNITY_LOG_STACK") == "1") text += "\n" + ex.StackTrace;
            var prefix = type == LogType.Log ? "" : $"[{type}] ";
            lock (typeof(Debug)) Console.Out.WriteLine(prefix + text);
            Application.RaiseLog(text, stackTrace ?? "", type);
        }
    }
}

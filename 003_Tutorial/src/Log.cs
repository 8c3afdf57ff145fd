/// <summary>The game's log calls with the object that logs: each prints through Debug with the object's type name.</summary>
public static class Log
{
    public static void Debug(object context, string message) => UnityEngine.Debug.Log(Format(context, message));

    public static void Message(object context, string message) => UnityEngine.Debug.Log(Format(context, message));

    public static void Warning(object context, string message) => UnityEngine.Debug.LogWarning(Format(context, message));

    public static void Error(object context, string message) => UnityEngine.Debug.LogError(Format(context, message));

    private static string Format(object context, string message) => context == null ? message : "[" + context.GetType().Name + "] " + message;
}

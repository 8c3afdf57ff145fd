using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

public static class LogReporter
{
    static string errors;

    static float lastSendTime;
    static int errorsCount;
    static Coroutine coroSend;

    public static void sendError(string err)
    {
        if (Application.isEditor)
        {
            Debug.Log("Editor, check for cheats! " + new System.Diagnostics.StackTrace(false));
            return;
        }

        if (string.IsNullOrEmpty(errors))
        {
            errors += $"v{Application.version}\n";
        }
        errors += err + "\n\n";

        if (coroSend == null)
        {
            coroSend = Global.instance.StartCoroutine(sendRequestInternal(null, err, null));
        }
    }

    static IEnumerator sendRequestInternal(byte[] log, string err, Action<bool, string> onComplete)
    {
        lock ("send_error_report")
        {
            yield return new WaitUntil(() => FSM.instance != null);
            if (err != null)
            {
                errorsCount++;
            }
        }

        coroSend = null;

        yield break;
    }

    public static void SEND_SAVE_AND_LOG(string err, Action<bool, string> onComplete)
    {
        sendLog(null, null, err, onComplete);

        sendError(err);
    }

    static void sendLog(List<string> add, string[] copy, string err, Action<bool, string> onComplete)
    {
        var bytes = System.Text.Encoding.UTF8.GetBytes(string.Join("\n", add ?? new List<string>()));

        coroSend = Global.instance.StartCoroutine(sendRequestInternal(bytes, err, onComplete));
    }
}

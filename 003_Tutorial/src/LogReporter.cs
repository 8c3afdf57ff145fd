using System;
using System.Collections;
using System.Collections.Generic;
using Umi;
using Scripts.General;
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
        if (Application.isEditor && QualitySettingsManager.CheatsEnabled)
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
            coroSend = Bootstrapper.Instance.coroService.StartCoroutine(sendRequestInternal(null, err, null));
        }
    }

    static IEnumerator sendRequestInternal(byte[] log, string err, Action<bool, string> onComplete)
    {
        lock ("send_error_report")
        {
            yield return Bootstrapper.appInitCompletedEvent.Wait();
            if (err != null)
            {
                errorsCount++;
            }
        }

        yield break;
    }

    public static void SEND_SAVE_AND_LOG(string err, Action<bool, string> onComplete)
    {
        if (GameManager.saveSystem != null)
        {
            GameManager.saveSystem.save();
        }

        DLog.SaveLog(() => { sendLog(DLog.GetContents(), null, err, onComplete); });

        sendError(err);
    }

    static void sendLog(List<string> add, string[] copy, string err, Action<bool, string> onComplete)
    {
        var bytes = DLog.GetBytes(add, copy);

        coroSend = Bootstrapper.Instance.coroService.StartCoroutine(sendRequestInternal(bytes, err, onComplete));
    }
}

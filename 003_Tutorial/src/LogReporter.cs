/*
 * Collects error texts into one report, prefixed with the app version, and logs it one frame later
 * from a coroutine on Global, so errors raised in the same frame share one report.
 * SEND_SAVE_AND_LOG also dumps the player save as JSON. coroSend marks a pending send, and
 * sendRequestInternal clears it and the buffer when done.
 */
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

        // Only the first error while no send is pending starts the coroutine; later ones just
        // append to errors.
        if (coroSend == null)
        {
            coroSend = Global.instance.StartCoroutine(sendRequestInternal(null, err, null));
        }
    }

    /// <summary>On the next frame, once the errors of this frame are in, the reports go out in one.</summary>
    static IEnumerator sendRequestInternal(byte[] log, string err, Action<bool, string> onComplete)
    {
        yield return null;
        lock ("send_error_report")
        {
            // Waits until the FSM exists before counting, so reports are held back during startup.
            yield return new WaitUntil(() => FSM.instance != null);
            if (err != null)
            {
                errorsCount++;
            }
        }

        // The code names no address for the reports: they are logged.
        if (log != null)
            Debug.Log($"Log report ({log.Length} bytes):\n{System.Text.Encoding.UTF8.GetString(log)}");
        if (!string.IsNullOrEmpty(errors))
            Debug.Log($"Error report ({errorsCount} so far):\n{errors}");
        errors = null;
        lastSendTime = Time.time;
        coroSend = null;
        onComplete?.Invoke(true, err);

        yield break;
    }

    /// <summary>Saves the game (when a world is running) and sends the save with the error.</summary>
    public static void SEND_SAVE_AND_LOG(string err, Action<bool, string> onComplete)
    {
        var save = PlayerSave.Load();
        var contexts = FSM.instance.contexts;
        if (contexts.economic.hasMoney)
            SaveGameService.Save(contexts, save);
        sendLog(new List<string> { JsonUtility.ToJson(save, true) }, null, err, onComplete);

        sendError(err);
    }

    static void sendLog(List<string> add, string[] copy, string err, Action<bool, string> onComplete)
    {
        var bytes = System.Text.Encoding.UTF8.GetBytes(string.Join("\n", add ?? new List<string>()));

        // Overwrites coroSend, so the sendError call that follows sees a pending send and only
        // appends its error to the same report.
        coroSend = Global.instance.StartCoroutine(sendRequestInternal(bytes, err, onComplete));
    }
}

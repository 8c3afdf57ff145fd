// Stand-in for the Facebook SDK: Init completes on the next frame; app events are recorded in FB.LoggedEvents and logged.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Facebook.Unity
{
    public static class FB
    {
        /// <summary>Every app event logged so far, oldest first.</summary>
        public static readonly List<(string name, float? valueToSum, Dictionary<string, object> parameters)> LoggedEvents =
            new List<(string, float?, Dictionary<string, object>)>();

        public static bool IsInitialized { get; private set; }

        /// <summary>
        /// IsInitialized always becomes true, as no app id is read and no failure is possible; the
        /// Facebook SDK's Init takes the app id from its settings.
        /// </summary>
        public static void Init(Action onInitComplete = null) => EngineLoop.NextFrame(() =>
        {
            IsInitialized = true;
            Debug.Log("[Facebook] initialized");
            onInitComplete?.Invoke();
        });

        public static void ActivateApp() => Debug.Log("[Facebook] app activated");

        /// <summary>
        /// Only logs here, while the SDK's LogOut also ends the user's session and clears the
        /// access token.
        /// </summary>
        public static void LogOut() => Debug.Log("[Facebook] logged out");

        public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null)
        {
            LoggedEvents.Add((logEvent, valueToSum, parameters == null ? null : new Dictionary<string, object>(parameters)));
            var values = parameters == null ? "" : " {" + string.Join(", ", parameters.Select(p => $"{p.Key}={p.Value}")) + "}";
            Debug.Log($"[Facebook] event {logEvent}{(valueToSum.HasValue ? " " + valueToSum.Value : "")}{values}");
        }
    }
}

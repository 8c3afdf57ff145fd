// Stand-in for the AppsFlyer SDK: no attribution service; init and start are logged, AFLog prints in debug mode, callback JSON strings are parsed with Newtonsoft.Json.
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

namespace AppsFlyerSDK
{
    public static class AppsFlyer
    {
        private static bool _isDebug;

        public static void setIsDebug(bool shouldEnable) => _isDebug = shouldEnable;

        /// <summary>The listener (a conversion-data listener, or null) gets no callbacks: there is no attribution service.</summary>
        public static void initSDK(string devKey, string appId, MonoBehaviour gameObject) =>
            Debug.Log($"[AppsFlyer] initialized for app '{appId}'");

        public static void startSDK() => Debug.Log("[AppsFlyer] started");

        public static void AFLog(string methodName, string str)
        {
            if (_isDebug) Debug.Log($"[AppsFlyer] {methodName}: {str}");
        }

        /// <summary>Parses a JSON object string into a dictionary; empty when the string is empty or not a JSON object.</summary>
        public static Dictionary<string, object> CallbackStringToDictionary(string str)
        {
            try
            {
                return JsonConvert.DeserializeObject<Dictionary<string, object>>(str ?? "") ?? new Dictionary<string, object>();
            }
            catch (JsonException e)
            {
                Debug.LogWarning($"[AppsFlyer] not a JSON object: {e.Message}");
                return new Dictionary<string, object>();
            }
        }
    }
}

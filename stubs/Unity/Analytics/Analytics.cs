// Stand-in for the Unity engine's analytics module (UnityEngine.Analytics): each event is recorded in
// AnalyticsEvent.RecordedEvents and logged with Debug.Log; nothing is sent.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Analytics
{
    /// <summary>
    /// Ok is the only member, and every call in this stub returns it; Unity's AnalyticsResult also
    /// reports failures such as NotInitialized, AnalyticsDisabled or TooManyItems.
    /// </summary>
    public enum AnalyticsResult { Ok }

    /// <summary>
    /// None is the only member here, while Unity's enum names many ad networks.
    /// </summary>
    public enum AdvertisingNetwork { None }

    public static class AnalyticsEvent
    {
        /// <summary>Every event recorded so far, oldest first.</summary>
        public static readonly List<(string name, Dictionary<string, object> eventData)> RecordedEvents =
            new List<(string, Dictionary<string, object>)>();

        /// <summary>
        /// No limits are checked here, while Unity refuses a custom event with too many parameters
        /// and says so in its result.
        /// </summary>
        public static AnalyticsResult Custom(string customEventName, IDictionary<string, object> eventData = null)
            => Record(customEventName, eventData);

        public static AnalyticsResult TutorialComplete(string tutorialId = null, IDictionary<string, object> eventData = null)
            => Record("tutorial_complete", With(eventData, "tutorial_id", tutorialId));

        public static AnalyticsResult TutorialSkip(string tutorialId = null, IDictionary<string, object> eventData = null)
            => Record("tutorial_skip", With(eventData, "tutorial_id", tutorialId));

        public static AnalyticsResult TutorialStep(int stepIndex, string tutorialId = null, IDictionary<string, object> eventData = null)
            => Record("tutorial_step", With(With(eventData, "step_index", stepIndex), "tutorial_id", tutorialId));

        public static AnalyticsResult ScreenVisit(string screenName, IDictionary<string, object> eventData = null)
            => Record("screen_visit", With(eventData, "screen_name", screenName));

        internal static AnalyticsResult Record(string name, IDictionary<string, object> eventData)
        {
            var data = eventData == null ? null : new Dictionary<string, object>(eventData);
            RecordedEvents.Add((name, data));
            var values = data == null ? "" : " {" + string.Join(", ", data.Select(p => $"{p.Key}={p.Value}")) + "}";
            Debug.Log($"[Analytics] event {name}{values}");
            return AnalyticsResult.Ok;
        }

        private static IDictionary<string, object> With(IDictionary<string, object> eventData, string key, object value)
        {
            if (value == null) return eventData;
            var data = eventData == null ? new Dictionary<string, object>() : new Dictionary<string, object>(eventData);
            data[key] = value;
            return data;
        }
    }

    public static class Analytics
    {
        public static AnalyticsResult Transaction(string productId, decimal amount, string currency)
            => AnalyticsEvent.Record("transaction", new Dictionary<string, object> { ["productID"] = productId, ["amount"] = amount, ["currency"] = currency });
    }
}

// Stand-in for the AppLovin MAX ads SDK: its events; the SDK counts as initialized on the next frame after each OnSdkInitializedEvent subscription (no SDK key here).
using System;
using System.Linq;
using UnityEngine;

public static class MaxSdkCallbacks
{
    private static Action<MaxSdkBase.SdkConfiguration> _onSdkInitialized;

    public static event Action<MaxSdkBase.SdkConfiguration> OnSdkInitializedEvent
    {
        add
        {
            _onSdkInitialized += value;
            // Each new handler gets its own call, and only if it is still subscribed a frame
            // later; with MAX, handlers fire once, when InitializeSdk completes, with the SDK's
            // real configuration.
            EngineLoop.NextFrame(() =>
            {
                if (_onSdkInitialized == null || !_onSdkInitialized.GetInvocationList().Contains(value)) return;
                Debug.Log("[MAX] initialized");
                value(new MaxSdkBase.SdkConfiguration());
            });
        }
        remove => _onSdkInitialized -= value;
    }

    public static class Rewarded
    {
        public static event Action<string> OnAdLoadedEvent;
        /// <summary>
        /// This stub never raises this event or OnAdClickedEvent, because no load fails and nothing
        /// is clicked.
        /// </summary>
        public static event Action<string, int> OnAdLoadFailedEvent;
        public static event Action<string> OnAdDisplayedEvent;
        public static event Action<string> OnAdClickedEvent;
        public static event Action<string> OnAdHiddenEvent;
        public static event Action<string, int> OnAdFailedToDisplayEvent;
        public static event Action<string, MaxSdkBase.Reward> OnAdReceivedRewardEvent;

        internal static void RaiseLoaded(string adUnitId) => OnAdLoadedEvent?.Invoke(adUnitId);
        internal static void RaiseDisplayed(string adUnitId) => OnAdDisplayedEvent?.Invoke(adUnitId);
        internal static void RaiseHidden(string adUnitId) => OnAdHiddenEvent?.Invoke(adUnitId);
        internal static void RaiseFailedToDisplay(string adUnitId, int errorCode) => OnAdFailedToDisplayEvent?.Invoke(adUnitId, errorCode);
        internal static void RaiseReceivedReward(string adUnitId, MaxSdkBase.Reward reward) => OnAdReceivedRewardEvent?.Invoke(adUnitId, reward);
    }

    public static class Interstitial
    {
        public static event Action<string> OnAdLoadedEvent;
        public static event Action<string, int> OnAdLoadFailedEvent;
        public static event Action<string> OnAdClickedEvent;
        public static event Action<string> OnAdHiddenEvent;
        public static event Action<string, int> OnAdFailedToDisplayEvent;

        internal static void RaiseLoaded(string adUnitId) => OnAdLoadedEvent?.Invoke(adUnitId);
        internal static void RaiseHidden(string adUnitId) => OnAdHiddenEvent?.Invoke(adUnitId);
        internal static void RaiseFailedToDisplay(string adUnitId, int errorCode) => OnAdFailedToDisplayEvent?.Invoke(adUnitId, errorCode);
    }
}

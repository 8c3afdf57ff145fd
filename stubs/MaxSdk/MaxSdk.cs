// Stand-in for the AppLovin MAX ads SDK: an ad unit is ready once loaded (next frame) and stays ready; Show raises displayed, reward (rewarded ads), hidden on the next frame.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class MaxSdk
{
    private const int NotLoadedError = -1;
    private static readonly HashSet<string> LoadedRewarded = new HashSet<string>();
    private static readonly HashSet<string> LoadedInterstitials = new HashSet<string>();

    public static bool IsRewardedAdReady(string adUnitIdentifier) => LoadedRewarded.Contains(adUnitIdentifier);

    public static bool IsInterstitialReady(string adUnitIdentifier) => LoadedInterstitials.Contains(adUnitIdentifier);

    /// <summary>
    /// Loading always succeeds a frame later and OnAdLoadFailedEvent is never raised, unlike MAX,
    /// where a load can fail, for example for lack of fill.
    /// </summary>
    public static void LoadRewardedAd(string adUnitIdentifier) => EngineLoop.NextFrame(() =>
    {
        LoadedRewarded.Add(adUnitIdentifier);
        Log("rewarded", adUnitIdentifier, "loaded");
        Raise(() => MaxSdkCallbacks.Rewarded.RaiseLoaded(adUnitIdentifier));
    });

    public static void LoadInterstitial(string adUnitIdentifier) => EngineLoop.NextFrame(() =>
    {
        LoadedInterstitials.Add(adUnitIdentifier);
        Log("interstitial", adUnitIdentifier, "loaded");
        Raise(() => MaxSdkCallbacks.Interstitial.RaiseLoaded(adUnitIdentifier));
    });

    public static void ShowRewardedAd(string adUnitIdentifier) => EngineLoop.NextFrame(() =>
    {
        if (!IsRewardedAdReady(adUnitIdentifier))
        {
            Log("rewarded", adUnitIdentifier, "failed to display: not loaded");
            Raise(() => MaxSdkCallbacks.Rewarded.RaiseFailedToDisplay(adUnitIdentifier, NotLoadedError));
            return;
        }
        // The reward is fixed at 1 "reward" in this stub, while MAX passes the amount and label
        // set for the ad unit.
        var reward = new MaxSdkBase.Reward { Label = "reward", Amount = 1 };
        Log("rewarded", adUnitIdentifier, "displayed");
        Raise(() => MaxSdkCallbacks.Rewarded.RaiseDisplayed(adUnitIdentifier));
        Log("rewarded", adUnitIdentifier, $"reward {reward}");
        Raise(() => MaxSdkCallbacks.Rewarded.RaiseReceivedReward(adUnitIdentifier, reward));
        Log("rewarded", adUnitIdentifier, "hidden");
        Raise(() => MaxSdkCallbacks.Rewarded.RaiseHidden(adUnitIdentifier));
    });

    public static void ShowInterstitial(string adUnitIdentifier) => EngineLoop.NextFrame(() =>
    {
        if (!IsInterstitialReady(adUnitIdentifier))
        {
            Log("interstitial", adUnitIdentifier, "failed to display: not loaded");
            Raise(() => MaxSdkCallbacks.Interstitial.RaiseFailedToDisplay(adUnitIdentifier, NotLoadedError));
            return;
        }
        // Displayed is only logged because this stub's Interstitial has no displayed event, while
        // MAX raises Interstitial.OnAdDisplayedEvent here.
        Log("interstitial", adUnitIdentifier, "displayed");
        Log("interstitial", adUnitIdentifier, "hidden");
        Raise(() => MaxSdkCallbacks.Interstitial.RaiseHidden(adUnitIdentifier));
    });

    private static void Log(string kind, string adUnitIdentifier, string what) => Debug.Log($"[MAX] {kind} {adUnitIdentifier}: {what}");

    /// <summary>Raises one event; a handler that throws is logged and does not stop the events after it.</summary>
    private static void Raise(Action raise)
    {
        try { raise(); }
        catch (Exception e) { Debug.LogException(e); }
    }
}

public static class MaxSdkBase
{
    /// <summary>What a rewarded ad grants.</summary>
    public struct Reward
    {
        public string Label;
        public int Amount;

        public override string ToString() => $"{Amount} {Label}";
    }

    /// <summary>What OnSdkInitializedEvent passes; this build has no settings to report.</summary>
    public class SdkConfiguration { }
}

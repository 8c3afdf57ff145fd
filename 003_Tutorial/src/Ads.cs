using System;
using System.Collections.Generic;
using UnityEngine;

public static class Ads
{
    public static string DEFAULT_INTERSTITIAL_AD = "InterstitialDefault";
    public static string RESUME_GAME_AD = "RewardedResumeGame";
    public static string UPGRADE_OFFICES_AD = "RewardedUpgradeOffices";
    public static string BUILDINGS_BOOST_AD = "RewardedBoostBuildings";
    public static string REMOVE_OBSTACLE_AD = "RewardedRemoveObstacle";
    public static string OFFER_SCIENCE = "RewardedOfferScience";
    public static string OFFER_MONEY = "RewardedOfferMoney";
    
    #if UNITY_ANDROID
    private static string MAX_REWARDED_ID = "YOUR_ANDROID_REWARDED_AD_UNIT_ID";
    private static string MAX_INTERSTITIAL_ID = "YOUR_ANDROID_INTERSTITIAL_AD_UNIT_ID";
    #elif UNITY_IOS
    private static string MAX_REWARDED_ID = "YOUR_IOS_REWARDED_AD_UNIT_ID";
    private static string MAX_INTERSTITIAL_ID = "YOUR_IOS_INTERSTITIAL_AD_UNIT_ID";
    #else
    private static string MAX_REWARDED_ID = "Unexpected_Platform";
    private static string MAX_INTERSTITIAL_ID = "Unexpected_Platform";
    #endif

    public static DateTime lastRewardedShow;

    private static readonly List<IAdsRewardedListener> _rewardedListeners = new List<IAdsRewardedListener>();

    public static bool IsRewardedReady(string videoId)
    {
        if (Application.isEditor) return true;

        return MaxSdk.IsRewardedAdReady(MAX_REWARDED_ID);
        
    }

    public static bool IsInterstitialReady(string videoId)
    {
        if (Application.isEditor) return true;

        return MaxSdk.IsInterstitialReady(MAX_INTERSTITIAL_ID);
    }

    public static void AddListener(IAdsRewardedListener rewardedListener)
    {
        _rewardedListeners.Add(rewardedListener);
    }

    public static void RemoveListener(IAdsRewardedListener rewardedListener)
    {
        _rewardedListeners.Remove(rewardedListener);
    }

    private static bool _initialized;

    /// <summary>Starts the ad SDK once: the startup screen's ad tests and the loading screen both ask for it.</summary>
    public static void Init()
    {
        if (_initialized) return;
        _initialized = true;

        // Subscribe to MAX API callbacks
        MaxSdkCallbacks.OnSdkInitializedEvent += sdkConfiguration =>
        {
            Log("OnSdkInitializedEvent");

            // AppLovin SDK is initialized, start loading ads
            MaxSdkCallbacks.Rewarded.OnAdLoadedEvent += OnRewardedAdLoadedEvent;
            MaxSdkCallbacks.Rewarded.OnAdLoadFailedEvent += OnRewardedAdLoadFailedEvent;
            MaxSdkCallbacks.Rewarded.OnAdDisplayedEvent += OnRewardedAdDisplayedEvent;
            MaxSdkCallbacks.Rewarded.OnAdClickedEvent += OnRewardedAdClickedEvent;
            MaxSdkCallbacks.Rewarded.OnAdHiddenEvent += OnRewardedAdHiddenEvent;
            MaxSdkCallbacks.Rewarded.OnAdFailedToDisplayEvent += OnRewardedAdFailedToDisplayEvent;
            MaxSdkCallbacks.Rewarded.OnAdReceivedRewardEvent += OnRewardedAdReceivedRewardEvent;

            // Load the first rewarded ad
            MaxSdk.LoadRewardedAd(MAX_REWARDED_ID);


            MaxSdkCallbacks.Interstitial.OnAdLoadedEvent += OnInterstitialLoadedEvent;
            MaxSdkCallbacks.Interstitial.OnAdClickedEvent += OnInterstitialClickedEvent;
            MaxSdkCallbacks.Interstitial.OnAdLoadFailedEvent += OnInterstitialLoadFailedEvent;
            MaxSdkCallbacks.Interstitial.OnAdFailedToDisplayEvent += InterstitialFailedToDisplayEvent;
            MaxSdkCallbacks.Interstitial.OnAdHiddenEvent += OnInterstitialHiddenEvent;



            MaxSdk.LoadInterstitial(MAX_INTERSTITIAL_ID);
        };
    }

    private static void Log(string str)
    {
        Debug.Log(str);
    }


    #region Rewarded Ad Events

    private static int rewardedRetryAttempt;

    private static void OnRewardedAdLoadedEvent(string adUnitId)
    {

        AdsView.Instance?.SetRewardedInactive();

        rewardedRetryAttempt = 0;

        foreach (var li in _rewardedListeners.ToArray())
            if (li != null)
                li.OnRewardedAdsReady(currentRewardedPlacement);

        
    }

    private static void OnRewardedAdLoadFailedEvent(string adUnitId_, int errorCode)
    {

        var message = $"[{adUnitId_}] AdsManager loadFail: {errorCode}"; Log(message);


        AdsView.Instance?.SetRewardedActive();

        // AppLovin recommends that you retry with exponentially higher delays up to a maximum delay (in this case 64 seconds)
        rewardedRetryAttempt++;
        var retryDelay = Math.Pow(2, Math.Min(6, rewardedRetryAttempt));

        if (Global.instance != null)
        {
            Global.instance.invokeWithDelay((float) retryDelay, () =>
            {
                MaxSdk.LoadRewardedAd(adUnitId_);
            });
        }
        else
        {
            invokeWithDelay((float) retryDelay, () => { MaxSdk.LoadRewardedAd(adUnitId_); });
        }

    }

    private static void OnRewardedAdFailedToDisplayEvent(string adUnitId_, int errorCode)
    {

        var message = $"[{adUnitId_}] AdsManager displayFail: {errorCode}"; Log(message);
        AudioListener.volume = 1.0f;

        foreach (var li in _rewardedListeners.ToArray())
            if (li != null)
                li.OnRewardedAdsDidFinish(currentRewardedPlacement, ShowAdsResult.Failed);

        // AppLovin recommends that you load the next ad.
        MaxSdk.LoadRewardedAd(adUnitId_);
    }

    private static string currentRewardedPlacement;

    public static void ShowRewarded(string placementID)
    {
        currentRewardedPlacement = placementID;
        {
            AudioListener.volume = 0.0f;

            if (Application.isEditor)//No MAX SDK, send callbacks directly
            {
                OnRewardedAdReceivedRewardEvent(placementID, default);
                OnRewardedAdHiddenEvent(placementID);
                return;
            }

            Analytics.AdStart(true, UnityEngine.Analytics.AdvertisingNetwork.None, placementID);

            MaxSdk.ShowRewardedAd(MAX_REWARDED_ID);
        }
    }


    private static void OnRewardedAdDisplayedEvent(string adUnitId_)
    {
        var message = $"[{adUnitId_}] AdsManager displayed";
        Log(message);




        foreach (var li in _rewardedListeners.ToArray())
            if (li != null)
                li.OnRewardedAdsReady(currentRewardedPlacement);

    }

    private static void OnRewardedAdClickedEvent(string adUnitId_)
    {

        var message = $"[{adUnitId_}] AdsManager clicked"; Log(message);

    }

    private static void OnRewardedAdHiddenEvent(string adUnitId_)
    {
        var message = $"[{adUnitId_}] AdsManager hide";
        Log(message);
        AudioListener.volume = 1.0f;


        foreach (var li in _rewardedListeners.ToArray())
            if (li != null)
                li.OnRewardedAdsDidFinish(currentRewardedPlacement, ShowAdsResult.Finished);

        lastRewardedShow = DateTime.UtcNow;
        // Rewarded ad is hidden. Pre-load the next ad
        MaxSdk.LoadRewardedAd(adUnitId_);
    }

    private static void OnRewardedAdReceivedRewardEvent(string adUnitId_, MaxSdkBase.Reward reward)
    {
        // The rewarded ad displayed and the user should receive the reward.
        var message = $"[{adUnitId_}] AdsManager_complete ### reward:{reward.Label}";
        Log(message);
        Analytics.AdComplete(true, UnityEngine.Analytics.AdvertisingNetwork.None, currentRewardedPlacement);



        foreach (var li in _rewardedListeners.ToArray())
            if (li != null)
                li.OnRewardedAdsDidReward(currentRewardedPlacement);
    }


    #endregion


    #region Interstitial Ad Events

    private static int interstitialRetryAttempt;

    private static void OnInterstitialLoadedEvent(string adUnitId_)
    {
        AdsView.Instance?.SetInterstitialInactive();


        var message = $"[{adUnitId_}] AdsManager load";

        Log(message);


        interstitialRetryAttempt = 0;
    }

    private static void OnInterstitialClickedEvent(string adUnitId_)
    {
        var message = $"[{adUnitId_}] AdsManager click"; Log(message);
    }

    private static void OnInterstitialLoadFailedEvent(string adUnitId_, int errorCode)
    {
        AdsView.Instance?.SetInterstitialActive();

        // AppLovin recommends that you retry with exponentially higher delays up to a maximum delay (in this case 64 seconds)

        interstitialRetryAttempt++;

        var retryDelay = Math.Pow(2, Math.Min(6, interstitialRetryAttempt));

        if (Global.instance != null)
        {
            Global.instance.invokeWithDelay((float) retryDelay, () => { MaxSdk.LoadInterstitial(adUnitId_); });
        }
        else
        {
            invokeWithDelay((float) retryDelay, () => { MaxSdk.LoadInterstitial(adUnitId_); });
        }
    }

    private static void InterstitialFailedToDisplayEvent(string adUnitId_, int errorCode)
    {
        // Interstitial ad failed to display. AppLovin recommends that you load the next ad.
        AudioListener.volume = 1.0f;
        PauseSystem.RemoveActiveScreen();
        MaxSdk.LoadInterstitial(adUnitId_);
    }

    private static string currentInterstitialPlacement;

    public static void ShowInterstitial(string placementID)
    {

        PauseSystem.AddActiveScreen();
        {
            AudioListener.volume = 0.0f;

            if (Application.isEditor)//No MAX SDK, send callbacks directly
            {
                OnInterstitialHiddenEvent(placementID);
            }
            else
            {
                Analytics.AdStart(false, UnityEngine.Analytics.AdvertisingNetwork.None, placementID);

                currentInterstitialPlacement = placementID;
                MaxSdk.ShowInterstitial(MAX_INTERSTITIAL_ID);
            }
        }
    }

    private static void OnInterstitialHiddenEvent(string adUnitId_)
    {
        lastRewardedShow = DateTime.UtcNow;
        AudioListener.volume = 1.0f;
        Analytics.AdComplete(false, UnityEngine.Analytics.AdvertisingNetwork.None, currentInterstitialPlacement);
        PauseSystem.RemoveActiveScreen();
        // Interstitial ad is hidden. Pre-load the next ad
        MaxSdk.LoadInterstitial(adUnitId_);
    }

    #endregion

    private static void invokeWithDelay(float delay, Action action)
    {
        DG.Tweening.DOVirtual.DelayedCall(delay, action.Invoke);
    }
}

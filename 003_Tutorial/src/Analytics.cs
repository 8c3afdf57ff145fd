/*
 * Fans each game event out to every registered analytics implementation. Init replaces the service
 * list and calls each service's Init, and every other method loops over the list and forwards its
 * arguments. Before Init the list is empty, so events are dropped. The string constants name event
 * kinds, and nothing in this class reads them.
 */
using System.Collections.Generic;
using UnityEngine;

public static class Analytics
{
    /// <summary>
    /// Passed through to the services to tell apart the bank, menu, station and obstacle stores.
    /// </summary>
    public enum StoreId
    {
        Bank,
        Menu,
        Station,
        Obstacle
    }

    public const string FIRST_INTERACTION = "first_interaction";
    public const string RESEARCH_ID = "research";
    public const string UPGRADE_ID = "upgrade";
    public const string ENGINEER_SENT_ID = "engineer_sent";
    public const string ASCENSION_ID = "ascension";
    public const string STATION_BOUGHT_ID = "station_bought";
    public const string TUTORIAL_START_ID = "tutorial_start";
    public const string TUTORIAL_SKIP_ID = "tutorial_skip";
    public const string TUTORIAL_STEP_ID = "tutorial_step";
    public const string TUTORIAL_COMPLETE_ID = "tutorial_complete";
    public const string TRANSACTION_ID = "transaction";
    public const string STORE_OPENED_ID = "store_opened";
    public const string STORE_ITEM_CLICK_ID = "store_item_click";
    public const string AD_START_ID = "ad_start";
    public const string AD_COMPLETE_ID = "ad_complete";
    public const string AD_SKIP_ID = "ad_skip";

    /// <summary>
    /// Starts empty, so calls made before Init loop over nothing instead of failing.
    /// </summary>
    static List<IAnalyticsImplementation> _services = new List<IAnalyticsImplementation>();

    /// <summary>
    /// Init events and add the implementations
    /// </summary>
    public static void Init(List<IAnalyticsImplementation> services)
    {
        // The caller's list reference itself is kept, so later changes to that list change who
        // receives events. A null list would make the loop below throw.
        _services = services;
        // Services are initialised in list order, and an exception from one stops the rest.
        foreach (var service in _services)
            service.Init();
    }

    #region Events

    public static void Research(string id)
    {
        foreach (var service in _services)
            service.Research(id);
    }

    public static void Upgrade(string id, int level)
    {
        foreach (var service in _services)
            service.Upgrade(id, level);
    }

    public static void EngineerSent(int stationId)
    {
        foreach (var service in _services)
            service.EngineerSent(stationId);
    }

    public static void Ascension(int value)
    {
        foreach (var service in _services)
            service.Ascension(value);
    }

    public static void StationBought(int id, bool isPaid)
    {
        foreach (var service in _services)
            service.StationBought(id, isPaid);
    }

    public static void TutorialStart(string tutorialId)
    {
        foreach (var service in _services)
            service.TutorialStart(tutorialId);
    }

    public static void TutorialStep(int step, string tutorialId)
    {
        foreach (var service in _services)
            service.TutorialStep(step, tutorialId);
    }

    public static void TutorialComplete(string tutorialId)
    {
        foreach (var service in _services)
            service.TutorialComplete(tutorialId);
    }

    public static void TutorialSkip(string tutorialId)
    {
        foreach (var service in _services)
            service.TutorialSkip(tutorialId);
    }

    public static void FirstInteraction(string actionId)
    {
        foreach (var service in _services)
            service.FirstInteraction(actionId);
    }

    public static void StoreOpened(StoreId store, string window = "")
    {
        foreach (var service in _services)
            service.StoreOpened(store, window);
    }

    /// <summary>
    /// amount is a decimal, which keeps a price such as 0.99 exact on the way to each service.
    /// </summary>
    public static void StoreItemClick(StoreId store, string itemId, decimal amount, string currency)
    {
        foreach (var service in _services)
            service.StoreItemClick(store, itemId, amount, currency);
    }

    public static void Transaction(string productId, string sku_store, decimal amount, string currency, string transactionID, string valRe)
    {
        foreach (var service in _services)
            service.Transaction(productId, sku_store, amount, currency, transactionID);
    }

    /// <summary>
    /// rewarded is true for rewarded ads and false for interstitials, as Ads passes it.
    /// </summary>
    public static void AdStart(bool rewarded, UnityEngine.Analytics.AdvertisingNetwork network, string placementId)
    {
        foreach (var service in _services)
            service.AdStart(rewarded, network, placementId);
    }

    public static void AdComplete(bool rewarded, UnityEngine.Analytics.AdvertisingNetwork network, string placementId)
    {
        foreach (var service in _services)
            service.AdComplete(rewarded, network, placementId);
    }

    public static void AdSkip(bool rewarded, UnityEngine.Analytics.AdvertisingNetwork network, string placementId)
    {
        foreach (var service in _services)
            service.AdSkip(rewarded, network, placementId);
    }

    /// <summary>
    /// Used in level up
    /// </summary>
    public static void LevelUp(int level)
    {
        foreach (var service in _services)
            service.LevelUp(level);
    }

    #endregion
    /// <summary>
    /// Sends the event with an empty parameter dictionary, built anew per call and shared by all
    /// services.
    /// </summary>
    public static void Custom(string id)
    {
        Dictionary<string, object> dat = new Dictionary<string, object>();
        foreach (var service in _services)
            service.CustumEvent(id, dat);

    }
    /// <summary>
    /// Takes up to three name/value pairs, and a pair is added only when its name is non-empty. For
    /// example, Custom("x", "a", "1") sends {a: "1"}, and values may be null. Dictionary.Add throws
    /// on a repeated name, such as p1 and p2 both "a", before any service gets the event.
    /// </summary>
    public static void Custom(string id, string p1, string v1, string p2 = null, string v2 = null, string p3 = null, string v3 = null)
    {
        Dictionary<string, object> dat = new Dictionary<string, object>();

        if (string.IsNullOrEmpty(p1) == false)
            dat.Add(p1, v1);

        if (string.IsNullOrEmpty(p2) == false)
            dat.Add(p2, v2);

        if (string.IsNullOrEmpty(p3) == false)
            dat.Add(p3, v3);

        foreach (var service in _services)
            service.CustumEvent(id, dat);

    }
}

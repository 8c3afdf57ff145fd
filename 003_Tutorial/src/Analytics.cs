using System.Collections.Generic;
using UnityEngine;

public static class Analytics
{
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

    static List<IAnalyticsImplementation> _services = new List<IAnalyticsImplementation>();

    /// <summary>
    /// Init events and add the implementations
    /// </summary>
    public static void Init(List<IAnalyticsImplementation> services)
    {
        _services = services;
    }

    #region Events

    public static void Research(string id)
    {
        foreach (var service in _services)
            service.SendEvent(RESEARCH_ID, ("research", id));
    }

    public static void Upgrade(string id, int level)
    {
        foreach (var service in _services)
            service.SendEvent(UPGRADE_ID, ("research", id), ("level", level.ToString()));
    }

    public static void EngineerSent(int stationId)
    {
        foreach (var service in _services)
            service.SendEvent(ENGINEER_SENT_ID, ("station_id", stationId.ToString()));
    }

    public static void Ascension(int value)
    {
        foreach (var service in _services)
            service.SendEvent(ASCENSION_ID, ("iteration", value.ToString()));
    }

    public static void StationBought(int id, bool isPaid)
    {
        foreach (var service in _services)
            service.SendEvent(STATION_BOUGHT_ID, ("station_id", id.ToString()), ("paid", isPaid ? "1" : "0"));
    }

    public static void TutorialStart(string tutorialId)
    {
        foreach (var service in _services)
            service.SendEvent(TUTORIAL_START_ID, ("tutorial_id", tutorialId));
    }

    public static void TutorialStep(int step, string tutorialId)
    {
        foreach (var service in _services)
            service.SendEvent(TUTORIAL_STEP_ID, ("tutorial_id", tutorialId), ("step", step.ToString()));
    }

    public static void TutorialComplete(string tutorialId)
    {
        foreach (var service in _services)
            service.SendEvent(TUTORIAL_COMPLETE_ID, ("tutorial_id", tutorialId));
    }

    public static void TutorialSkip(string tutorialId)
    {
        foreach (var service in _services)
            service.SendEvent(TUTORIAL_SKIP_ID, ("tutorial_id", tutorialId));
    }

    public static void FirstInteraction(string actionId)
    {
        foreach (var service in _services)
            service.SendEvent(FIRST_INTERACTION, ("action_id", actionId));
    }

    public static void StoreOpened(StoreId store, string window = "")
    {
        foreach (var service in _services)
            service.SendEvent(STORE_OPENED_ID, ("store_id", store.ToString()), ("window", window));
    }

    public static void StoreItemClick(StoreId store, string itemId, decimal amount, string currency)
    {
        foreach (var service in _services)
            service.SendEvent(STORE_ITEM_CLICK_ID, ("store_id", store.ToString()), ("item", itemId), ("amount", amount.ToString()), ("currency", currency));
    }

    public static void Transaction(string productId, string sku_store, decimal amount, string currency, string transactionID, string valRe)
    {
        foreach (var service in _services)
            service.SendEvent(TRANSACTION_ID, ("productId", productId), ("product_id", sku_store), ("amount", amount.ToString()), ("currency", currency), ("transaction_id", transactionID));
    }

    public static void AdStart(bool rewarded, UnityEngine.Analytics.AdvertisingNetwork network, string placementId)
    {
        foreach (var service in _services)
            service.SendEvent(AD_START_ID, ("rewarded", rewarded ? "1" : "0"), ("network", network.ToString()), ("placement",placementId));
    }

    public static void AdComplete(bool rewarded, UnityEngine.Analytics.AdvertisingNetwork network, string placementId)
    {
        foreach (var service in _services)
            service.SendEvent(AD_COMPLETE_ID, ("rewarded", rewarded ? "1" : "0"), ("network", network.ToString()), ("placement", placementId));
    }

    public static void AdSkip(bool rewarded, UnityEngine.Analytics.AdvertisingNetwork network, string placementId)
    {
        foreach (var service in _services)
            service.SendEvent(AD_SKIP_ID, ("rewarded", rewarded ? "1" : "0"), ("network", network.ToString()), ("placement", placementId));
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
    public static void Custom(string id)
    {
        Dictionary<string, object> dat = new Dictionary<string, object>();
        foreach (var service in _services)
            service.CustumEvent(id, dat);

    }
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

/// <summary>
/// Analytics backend contract with one method per tracked event: research, upgrades, engineers
/// sent, ascension, station purchases, tutorial start, step, completion and skip, first
/// interactions, store opens and item clicks, purchase transactions with amount and currency, ad
/// start, completion and skip per advertising network and placement, level-ups, and custom events.
/// Custom comes in a plain form and in one taking three parameter name and value pairs, while
/// CustumEvent takes a dictionary of any size.
/// </summary>
public interface IAnalyticsImplementation
{
    void Init();
    void Research(string id);
    void Upgrade(string id, int level);
    void EngineerSent(int stationId);
    void Ascension(int value);
    void StationBought(int id, bool isPaid);
    void TutorialStart(string tutorialId);
    void TutorialComplete(string tutorialId);
    void TutorialSkip(string tutorialId);
    void TutorialStep(int step, string tutorialId);
    void FirstInteraction(string actionId);
    void StoreOpened(Analytics.StoreId store, string window);
    void StoreItemClick(Analytics.StoreId store, string itemId, decimal amount,
        string currency);
    void Transaction(string productId, string sku, decimal amount, string currency, string transactionID);
    void AdStart(bool rewarded, UnityEngine.Analytics.AdvertisingNetwork network, string placementId);
    void AdComplete(bool rewarded, UnityEngine.Analytics.AdvertisingNetwork network, string placementId);
    void AdSkip(bool rewarded, UnityEngine.Analytics.AdvertisingNetwork network, string placementId);
    void LevelUp(int level);
    void Custom(string id);

    void Custom(string id, string p1, string v1, string p2, string v2, string p3,
        string v3);

    /// <summary>A custom event with its parameters, as Analytics.Custom builds them.</summary>
    void CustumEvent(string id, System.Collections.Generic.Dictionary<string, object> data);
}

/// <summary>
/// Implements IAnalyticsImplementation with every method left empty, so any event routed to an
/// instance of this class is accepted and dropped without side effects. It answers the same calls
/// as the Facebook and Unity implementations, including both Custom overloads and CustumEvent. That
/// lets it stand wherever an implementation is required but nothing should be sent, and Init does
/// no setup either.
/// </summary>
public class AppsFlyerAnalytics :
	IAnalyticsImplementation {
	public void Init() { }
	public void Research(string id) { }
	public void Upgrade(string id, int level) { }
	public void EngineerSent(int stationId) { }
	public void Ascension(int value) { }
	public void StationBought(int id, bool isPaid) { }
	public void TutorialStart(string tutorialId) { }
	public void TutorialComplete(string tutorialId) { }
	public void TutorialSkip(string tutorialId) { }
	public void TutorialStep(int step, string tutorialId) { }
	public void FirstInteraction(string actionId) { }
	public void StoreOpened(Analytics.StoreId store, string window) { }
	public void StoreItemClick(Analytics.StoreId store, string itemId, decimal amount, string currency) { }
	public void Transaction(string productId, string sku, decimal amount, string currency, string transactionID) { }
	public void AdStart(bool rewarded, UnityEngine.Analytics.AdvertisingNetwork network, string placementId) { }
	public void AdComplete(bool rewarded, UnityEngine.Analytics.AdvertisingNetwork network, string placementId) { }
	public void AdSkip(bool rewarded, UnityEngine.Analytics.AdvertisingNetwork network, string placementId) { }
	public void LevelUp(int level) { }
	public void Custom(string id) { }
	public void Custom(string id, string p1, string v1, string p2, string v2, string p3, string v3) { }
	public void CustumEvent(string id, System.Collections.Generic.Dictionary<string, object> data) { }
}

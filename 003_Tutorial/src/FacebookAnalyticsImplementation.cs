/*
 * Sends game analytics to Facebook App Events through FB.LogAppEvent, one named event per
 * interface call. Most methods put their arguments into a fresh parameter dictionary and pass null
 * as the value to sum. Upgrade, EngineerSent, Ascension, StationBought, StoreItemClick and LevelUp
 * instead pass a number as that value: the level, the station id, the value, the station id, the
 * price and the level. Init and Transaction do nothing, and the three ad calls hand a
 * network-specific name to ads.
 */
using System.Collections.Generic;
using Facebook.Unity;
using UnityEngine;

internal partial class FacebookAnalyticsImplementation :
	IAnalyticsImplementation {
	public void Init() { }

	public void Research(string id) {
		Dictionary<string, object> dictionary = new Dictionary<string, object>();
		dictionary.Add("id", id);
		FB.LogAppEvent("research", null, dictionary);
	}

	public void Upgrade(string id, int level) {
		Dictionary<string, object> dictionary = new Dictionary<string, object>();
		dictionary.Add("id", id);
		// The level is passed as the event's value to sum, while the upgrade id travels as a
		// parameter.
		FB.LogAppEvent("upgrade", level, dictionary);
	}

	public void EngineerSent(int stationId) {
		FB.LogAppEvent("engineer_flew", stationId);
	}

	public void Ascension(int value) {
		FB.LogAppEvent("ascension", value);
	}

	public void StationBought(int id, bool isPaid) {
		Dictionary<string, object> dictionary = new Dictionary<string, object>();
		dictionary.Add("id", id);
		dictionary.Add("paid", isPaid);
		// The station id appears twice, once as the value to sum and once as the id parameter next
		// to the paid flag.
		FB.LogAppEvent("station_bought", id, dictionary);
	}

	public void TutorialStart(string tutorialId) {
		Dictionary<string, object> eventParameters = new Dictionary<string, object>();
		eventParameters["tutorialId"] = tutorialId;
		// These two names contain spaces, unlike the underscored skip and step events, so changing
		// either form changes the logged event name.
		FB.LogAppEvent("tutorial action", null, eventParameters);
	}

	public void TutorialComplete(string tutorialId) {
		Dictionary<string, object> eventParameters = new Dictionary<string, object>();
		eventParameters["tutorialId"] = tutorialId;
		FB.LogAppEvent("tutorial completion", null, eventParameters);
	}

	public void TutorialSkip(string tutorialId) {
		Dictionary<string, object> eventParameters = new Dictionary<string, object>();
		eventParameters["tutorialId"] = tutorialId;
		FB.LogAppEvent("tutorial_skip", null, eventParameters);
	}

	public void TutorialStep(int step, string tutorialId) {
		Dictionary<string, object> eventParameters = new Dictionary<string, object>();
		eventParameters["tutorialStep"] = step;
		eventParameters["tutorialId"] = tutorialId;
		FB.LogAppEvent("tutorial_step", null, eventParameters);
	}

	public void FirstInteraction(string actionId) {
		Dictionary<string, object> eventParameters = new Dictionary<string, object>();
		eventParameters["actionId"] = actionId;
		FB.LogAppEvent("first_interaction", null, eventParameters);
	}

	public void StoreOpened(Analytics.StoreId store, string window) {
		Dictionary<string, object> eventParameters = new Dictionary<string, object>();
		eventParameters["storeType"] = store;
		eventParameters["window"] = window;
		FB.LogAppEvent("shop_opened", null, eventParameters);
	}

	public void StoreItemClick(Analytics.StoreId store, string itemId, decimal amount, string currency) {
		Dictionary<string, object> eventParameters = new Dictionary<string, object>();
		eventParameters["storeType"] = store;
		eventParameters["itemId"] = itemId;
		eventParameters["amount"] = amount;
		eventParameters["currency"] = currency;
		// The decimal price is narrowed to float for the value to sum, so 0.99m becomes roughly
		// 0.9900000095f. The exact decimal still goes in the amount parameter.
		FB.LogAppEvent("initiate_checkout", (float) amount, eventParameters);
	}

	public void Transaction(string productId, string sku, decimal amount, string currency, string transactionID) { }

	public void AdStart(bool rewarded, UnityEngine.Analytics.AdvertisingNetwork network, string placementId) {
		// The name is the network's enum name followed by _start; completed and skipped below
		// follow the same pattern, and rewarded goes to ads unchanged.
		this.ads(rewarded, $"{network}_start", placementId);
	}

	public void AdComplete(bool rewarded, UnityEngine.Analytics.AdvertisingNetwork network, string placementId) {
		this.ads(rewarded, $"{network}_completed", placementId);
	}

	public void AdSkip(bool rewarded, UnityEngine.Analytics.AdvertisingNetwork network, string placementId) {
		this.ads(rewarded, $"{network}_skipped", placementId);
	}

	public void LevelUp(int level) {
		FB.LogAppEvent("levelup", level);
	}

	public void Custom(string id) {
		FB.LogAppEvent(id, null, null);
	}

	public void Custom(string id, string p1, string v1, string p2, string v2, string p3, string v3) {
		Dictionary<string, object> eventParameters = new Dictionary<string, object>();
		// A null parameter name skips its pair, but a null value is still stored. A repeated name
		// overwrites the earlier value, so p1 "a" and p2 "a" keep only v2.
		if (p1 != null) {
			eventParameters[p1] = v1;
		}

		if (p2 != null) {
			eventParameters[p2] = v2;
		}

		if (p3 != null) {
			eventParameters[p3] = v3;
		}

		FB.LogAppEvent(id, null, eventParameters);
	}

	public void CustumEvent(string id, Dictionary<string, object> data) {
		FB.LogAppEvent(id, null, data);
	}
}

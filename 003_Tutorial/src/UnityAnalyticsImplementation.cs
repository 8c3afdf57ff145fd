/*
 * Reports game analytics through Unity Analytics' AnalyticsEvent API and echoes every call to the
 * console with Debug.Log. Most gameplay events fold their argument into the event name, so each
 * research id, upgrade id, station and tutorial gets its own event. The upgrade level and the
 * store-click price and currency reach only the log. The tutorial events, Transaction and the
 * one-argument Custom attach TutorialAnalyticsTracker.instance.getAllFinished() as event data, so
 * they rely on that instance being set. The ad events and LevelUp only log.
 */
using UnityEngine;
using UnityEngine.Analytics;

public class UnityAnalyticsImplementation : IAnalyticsImplementation {
    public void Init() { }

    public void Research(string id) {
        AnalyticsEvent.Custom($"user_research_id_{id}");
        Debug.Log("Research:" + id);
    }

    public void Upgrade(string id, int level) {
        // Only the id is in the event name, so two levels of one upgrade send the same event; the
        // level shows up just in the log line.
        AnalyticsEvent.Custom($"user_upgrade_id_{id}");
        Debug.Log("Upgrade:" + id + "|" + level);
    }

    public void EngineerSent(int stationId) {
        AnalyticsEvent.Custom($"user_engineer_sent_id_{stationId}");
        Debug.Log("EngineerSent:" + stationId);
    }

    public void Ascension(int value) {
        // The value argument is neither sent nor logged, so every ascension sends the same event.
        AnalyticsEvent.Custom("user_ascension");
        Debug.Log("Ascension");
    }

    public void StationBought(int id, bool isPaid) {
        // Paid and free purchases of one station get different names: id 3 gives
        // user_station_paid_3 or user_station_free_3.
        AnalyticsEvent.Custom(isPaid ? "user_station_paid_" + id : "user_station_free_" + id);
        Debug.Log("StationBought:" + id + "|" + isPaid);
    }

    public void TutorialStart(string tutorialId) {
        AnalyticsEvent.Custom($"tutorial_start_{tutorialId}",
            TutorialAnalyticsTracker.instance.getAllFinished());
        Debug.Log("TutorialStart:" + tutorialId);
    }

    public void TutorialComplete(string tutorialId) {
        AnalyticsEvent.TutorialComplete();
        AnalyticsEvent.Custom($"tutorial_complete_{tutorialId}",
            TutorialAnalyticsTracker.instance.getAllFinished());
        Debug.Log("TutorialComplete:" + tutorialId);
    }

    public void TutorialSkip(string tutorialId) {
        AnalyticsEvent.TutorialSkip();
        AnalyticsEvent.Custom($"tutorial_skip_{tutorialId}", TutorialAnalyticsTracker.instance.getAllFinished());
        Debug.Log("TutorialSkip:" + tutorialId);
    }

    public void TutorialStep(int step, string tutorialId) {
        AnalyticsEvent.TutorialStep(step);
        AnalyticsEvent.Custom($"tutorial_step_{tutorialId}", TutorialAnalyticsTracker.instance.getAllFinished());
        Debug.Log("TutorialStep:" + step + "|" + tutorialId);
    }

    public void FirstInteraction(string actionId) {
        AnalyticsEvent.Custom("first_interaction");
        Debug.Log("FirstInteraction:" + actionId);
    }

    public void StoreOpened(Analytics.StoreId store, string window) {
        // The StoreId member name is lowercased and given a _shop suffix to form the screen name;
        // window reaches only the log.
        AnalyticsEvent.ScreenVisit(store.ToString().ToLower() + "_shop");
        Debug.Log("StoreOpened:" + store + "|" + window);
    }

    public void StoreItemClick(Analytics.StoreId store, string itemId, decimal amount, string currency) {
        // Only the store type and item id are sent; amount and currency appear only in the log
        // line.
        AnalyticsEvent.Custom("store_item_click", new System.Collections.Generic.Dictionary<string, object> {
            {
                "storeType", store.ToString().ToLower() + "_shop"
            },
            {
                "itemId", itemId
            },
        });
        Debug.Log("StoreItemClick:" + store + "|" + itemId + "|" + amount + "|" + currency);
    }

    public void Transaction(string productId, string sku, decimal amount, string currency, string transactionID) {
        // Each purchase is reported twice: a custom event named after the sku, and Unity's
        // transaction record keyed by productId with the decimal amount.
        AnalyticsEvent.Custom("bought_" + sku,
            TutorialAnalyticsTracker.instance.getAllFinished());
        UnityEngine.Analytics.Analytics.Transaction(productId, amount, currency);
        Debug.Log("Transaction:" + sku + "|" + amount + "|" + currency);
    }

    public void AdStart(bool rewarded, UnityEngine.Analytics.AdvertisingNetwork network, string placementId) {
        Debug.Log("AdStart:" + rewarded + "|" + network + "|" + placementId);
    }

    public void AdComplete(bool rewarded, UnityEngine.Analytics.AdvertisingNetwork network, string placementId) {
        Debug.Log("AdComplete:" + rewarded + "|" + network + "|" + placementId);
    }

    public void AdSkip(bool rewarded, UnityEngine.Analytics.AdvertisingNetwork network, string placementId) {
        Debug.Log("AdSkip:" + rewarded + "|" + network + "|" + placementId);
    }

    public void LevelUp(int level) {
        Debug.Log("LevelUp" + level);
    }

    public void Custom(string id) {
        AnalyticsEvent.Custom(id, TutorialAnalyticsTracker.instance.getAllFinished());
        Debug.Log("Custom:" + id);
    }

    public void Custom(string id, string p1, string v1, string p2, string v2, string p3, string v3) {
        var eventData = new System.Collections.Generic.Dictionary<string, object>();
        if (p1 != null) {
            eventData[p1] = v1;
        }

        if (p2 != null) {
            eventData[p2] = v2;
        }

        if (p3 != null) {
            eventData[p3] = v3;
        }

        AnalyticsEvent.Custom(id, eventData);
        Debug.Log("Custom:" + id + "|" + p1 + "|" + v1 + "|" + p2 + "|" + v2 + "|" + p3 + "|" + v3);
    }

    public void CustumEvent(string id, System.Collections.Generic.Dictionary<string, object> data) {
        AnalyticsEvent.Custom(id, data);
        // string.Join formats each entry as [key, value], so data holding score 5 logs as
        // Custom:id|[score, 5].
        Debug.Log("Custom:" + id + "|" + string.Join("|", data));
    }
}

/*
 * Starts the AppsFlyer SDK from the component's serialized fields and saves the install time it
 * reports. Awake publishes the component as the static instance. Start sets debug mode, then
 * initializes with the dev key and app ID, passing this object as the conversion-data receiver
 * only when getConversionData is set, and then starts the SDK. Both success callbacks parse the
 * callback string into a dictionary and, when it has an install_time entry, overwrite the
 * first-start PlayerPrefs key with it. The failure callbacks only log.
 */
using System.Collections.Generic;
using AppsFlyerSDK;
using UnityEngine;

public partial class AppsFlyerObjectScript : MonoBehaviour, IAppsFlyerConversionData {
	public static AppsFlyerObjectScript instance;

	public string devKey;
	public string appID;
	public bool isDebug;
	public bool getConversionData;

	private void Awake() {
		instance = this;
	}

	private void Start() {
		AppsFlyer.setIsDebug(this.isDebug);
		AppsFlyer.initSDK(this.devKey, this.appID, getConversionData ? this : null);
		AppsFlyer.startSDK();
	}

	private void Update() { }

	public void onConversionDataSuccess(string conversionData) {
		AppsFlyer.AFLog("didReceiveConversionData", conversionData);
		if (this.getConversionData) {
			Dictionary<string, object> conversionDataDictionary =
				AppsFlyer.CallbackStringToDictionary(conversionData);

			if (conversionDataDictionary.TryGetValue("install_time", out object installTime)) {
				PlayerPrefs.SetString(Settings.PLAYER_PREFS_FIRST_START_DATETIME, (string) installTime);
			}
		}
	}

	public void onConversionDataFail(string error) {
		AppsFlyer.AFLog("didReceiveConversionDataWithError", error);
	}

	public void onAppOpenAttribution(string attributionData) {
		AppsFlyer.AFLog("onAppOpenAttribution", attributionData);
		Dictionary<string, object> attributionDataDictionary = AppsFlyer.CallbackStringToDictionary(attributionData);

		if (attributionDataDictionary.TryGetValue("install_time", out object installTime)) {
			// Unlike the conversion path, the attribution dictionary is also handed to update, but
			// only when install_time is present.
			update(attributionDataDictionary);
			PlayerPrefs.SetString(Settings.PLAYER_PREFS_FIRST_START_DATETIME, (string) installTime);
		}
	}

	public void onAppOpenAttributionFailure(string error) {
		AppsFlyer.AFLog("onAppOpenAttributionFailure", error);
	}
}

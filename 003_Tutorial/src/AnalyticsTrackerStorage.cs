using System;
using UnityEngine;

/// <summary>The stored half of AnalyticsTracker: its state lives in PlayerPrefs under Settings.PLAYER_PREFS_ANALYTICS.</summary>
public partial class AnalyticsTracker
{
	/// <summary>Raised after each minute of play is counted; the state is written then.</summary>
	private event Action onSave;

	/// <summary>Reads the stored state; a new state when none is stored.</summary>
	private void load() {
		state = new AnalyticsState();
		JsonUtility.FromJsonOverwrite(PlayerPrefs.GetString(Settings.PLAYER_PREFS_ANALYTICS, ""), state);
	}

	/// <summary>Writes the state.</summary>
	private void store() {
		PlayerPrefs.SetString(Settings.PLAYER_PREFS_ANALYTICS, JsonUtility.ToJson(state));
	}
}

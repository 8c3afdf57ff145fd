using System;
using UnityEngine;

public partial class AnalyticsTracker : MonoBehaviour, IAdsRewardedListener {
	private AnalyticsState state;
	
	private float timerSingleMinute;
	private bool dirty;
	private bool paused;

	private const int DAY = 86400000;
	private const int MINUTE = 60000;

	public static AnalyticsTracker instance { get; private set; }

	private static long getTime() {
		return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
	}

	private void Awake() {
		instance = this;
	}

	private void Start() {
		init();
		load();
		nextSession();
		Ads.AddListener(this);
	}

	public void init() {
		onSave += store;
		
		AnalyticsState.SessionStartedChanged += (delegate(int fromCount, int toCount) {
			long time = getTime();
			
			if (2 == toCount) {
				state.FirstSessionEnded = time;
			}

			long diff = (time - state.FirstSessionEnded) / DAY;

			if (fromCount > 110) {
#if MAX_SDK_PRESENT
				MaxSdkUnity.EventTrackingManager.EnhancedUserSegmentExpert(70, "first_ad_shown");
#endif
			} else if (11 == fromCount || (diff == 1 && 1 == fromCount)) {
#if MAX_SDK_PRESENT
				MaxSdkUnity.EventTrackingManager.EnhancedUserSegmentExpert(90,"user_become_paying");
#endif
			} else if (diff == 1 && fromCount > 3 && fromCount <= 6) {
				Analytics.Custom("day 1 institutional players");
			} else if (diff == 1 && fromCount > 6) {
				Analytics.Custom("day 1 regular players");
			}
		});
		
		AnalyticsState.SessionPlayedChanged += (delegate(int fromCount, int toCount) {
			long diff = (getTime() - state.FirstSessionEnded) / DAY;

			if (diff == 1) {
				long session_total_played = fromCount;
				if (session_total_played <= 3) {
					Analytics.Custom("day 1 new players");
				} else if (session_total_played > 3 && session_total_played <= 6) {
					Analytics.Custom("day 1 institutional players");
				} else if (session_total_played > 6) {
					Analytics.Custom("day 1 regular players");
				}
#if MAX_SDK_PRESENT
				if (session_total_played > 23) {
					MaxSdkUnity.EventTrackingManager.EnhancedUserSegmentExpert(31, "day_1_high_tier");
				} else if (session_total_played > 12) {
					MaxSdkUnity.EventTrackingManager.EnhancedUserSegmentExpert(32, "day_1_mid_tier");
				} else if (session_total_played > 6) {
					MaxSdkUnity.EventTrackingManager.EnhancedUserSegmentExpert(33, "day_1_low_tier");
				}
			} else if (diff == 2) {
				long session_total_played = fromCount;
				if (session_total_played > 23) {
					MaxSdkUnity.EventTrackingManager.EnhancedUserSegmentExpert(61, "day_2_high_tier");
				} else if (session_total_played > 10) {
					MaxSdkUnity.EventTrackingManager.EnhancedUserSegmentExpert(62, "day_2_mid_tier");
				} else if (session_total_played > 3) {
					MaxSdkUnity.EventTrackingManager.EnhancedUserSegmentExpert(63, "day_2_low_tier");
				}
			} else if (diff == 7) {
				long session_total_played = fromCount;
				if (session_total_played > 23) {
					MaxSdkUnity.EventTrackingManager.EnhancedUserSegmentExpert(91, "day_7_high_tier");
				} else if (session_total_played > 6) {
					MaxSdkUnity.EventTrackingManager.EnhancedUserSegmentExpert(92, "day_7_mid_tier");
				} else if (session_total_played > 0) {
					MaxSdkUnity.EventTrackingManager.EnhancedUserSegmentExpert(93, "day_7_low_tier");
				}
			} else if (diff == 15) {
				long session_total_played = fromCount;
				if (session_total_played > 23) {
					MaxSdkUnity.EventTrackingManager.EnhancedUserSegmentExpert(121, "day_15_high_tier");
				} else if (session_total_played > 5) {
					MaxSdkUnity.EventTrackingManager.EnhancedUserSegmentExpert(122, "day_15_mid_tier");
				} else if (session_total_played > 0) {
					MaxSdkUnity.EventTrackingManager.EnhancedUserSegmentExpert(123, "day_15_low_tier");
				}
#endif
			}
		});
	}

	private void OnApplicationPause(bool pauseStatus) {
		paused = pauseStatus;

		if (!paused) {
			nextSession();
		}
	}

	private void nextSession() {
		if (state == null) load();
		long now = getTime();
		long last = state.SessionLastPlayed;
		
		if (last <= 0) {
			state.FirstSessionStarted = now;
		}
		
		// Check for at least 1 hr between sessions
		if (now - last >= 60 * MINUTE) {
			state.SessionStarted++;
		}
		
		state.SessionLastPlayed = now;
		store();
	}

	private void save() {
		state.SessionPlayed++;
		onSave?.Invoke();
	}

	private void Update() {
		if (paused) {
			dirty = true;
			return;
		}

		timerSingleMinute += Time.deltaTime;

		if (timerSingleMinute >= 60) {
			while (timerSingleMinute >= 60) {
				timerSingleMinute -= 60;
				save();
				
				load();
			}
		}
	}

	public void OnRewardedAdsDidReward(string id) { }

	public void OnRewardedAdsDidFinish(string id, ShowAdsResult showResult) {
		if (showResult == ShowAdsResult.Finished) {
			state.PlacementShown++;
		}
	}

	public void devResetState() {
		state = new AnalyticsState();
		save();
	}

	public void eventReset() {
		Analytics.Custom("reset");
	}

	public void eventLevelUp(int level) {
		Analytics.Custom("levelup", "to", level.ToString());
	}

	public void OnRewardedAdsReady(string id) { }

	public void OnAdsDidError(string message) { }

	public void OnAdsDidStart(string id) { }
}

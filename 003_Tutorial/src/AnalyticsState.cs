using System;

/// <summary>
/// Every field defaults to zero, so a new state counts no sessions.
/// </summary>
[Serializable]
class AnalyticsState {
	public int session;
	public int resets;
	public long timeFirstStart;
	public long timeLast24TimerEvent;
	public long timeLastActivity;
	public int totalMinutes;
	public int rewardsViewed;
	public long timeFirstSessionEnded;

	/// <summary>Raised when the session count changes, with the count it goes from and the one it goes to.</summary>
	public static event Action<int, int> SessionStartedChanged;

	/// <summary>Raised when the minutes played change, with the count they go from and the one they go to.</summary>
	public static event Action<int, int> SessionPlayedChanged;

	/// <summary>Sessions started: a new one after an hour away.</summary>
	public int SessionStarted {
		get => session;
		set {
			var from = session;
			session = value;
			SessionStartedChanged?.Invoke(from, value);
		}
	}

	/// <summary>Minutes played, counted once a minute.</summary>
	public int SessionPlayed {
		get => totalMinutes;
		set {
			var from = totalMinutes;
			totalMinutes = value;
			SessionPlayedChanged?.Invoke(from, value);
		}
	}

	/// <summary>When the first session started (Unix milliseconds).</summary>
	public long FirstSessionStarted { get => timeFirstStart; set => timeFirstStart = value; }

	/// <summary>When the first session ended, that is, when the second one started (Unix milliseconds).</summary>
	public long FirstSessionEnded { get => timeFirstSessionEnded; set => timeFirstSessionEnded = value; }

	/// <summary>When the player was last active (Unix milliseconds).</summary>
	public long SessionLastPlayed { get => timeLastActivity; set => timeLastActivity = value; }

	/// <summary>Rewarded ads watched to the end.</summary>
	public int PlacementShown { get => rewardsViewed; set => rewardsViewed = value; }
}

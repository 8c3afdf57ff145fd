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
}

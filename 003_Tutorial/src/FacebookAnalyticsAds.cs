using System.Collections.Generic;
using Facebook.Unity;

/// <summary>The ad events of the Facebook analytics: one app event per ad step, by ad kind.</summary>
internal partial class FacebookAnalyticsImplementation
{
	private void ads(bool rewarded, string step, string placementId) {
		Dictionary<string, object> eventParameters = new Dictionary<string, object>();
		eventParameters["step"] = step;
		eventParameters["placement"] = placementId;
		FB.LogAppEvent(rewarded ? "ad_rewarded" : "ad_interstitial", null, eventParameters);
	}
}

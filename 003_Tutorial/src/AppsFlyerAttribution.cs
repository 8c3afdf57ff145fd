using System.Collections.Generic;

/// <summary>The attribution half of AppsFlyerObjectScript: the latest attribution data of an app open.</summary>
public partial class AppsFlyerObjectScript
{
	/// <summary>The attribution data that the SDK last reported on an app open; empty until then.</summary>
	public Dictionary<string, object> attributionData { get; private set; } = new Dictionary<string, object>();

	private void update(Dictionary<string, object> data) {
		attributionData = data;
	}
}

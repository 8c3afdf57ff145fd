/// <summary>
/// Runs the buildings-boost screen. Entry shows the window bound to the boost entity and sets up a
/// rewarded ad whose reward applies the configured boost percent and duration. Exit releases the
/// ad, so ShowAdsClick works only between entry and exit.
/// </summary>
public class Bank3State : MapDerivedState<Bank3UI>
{
	private AdRewardedState _adsRewardedListenerImplementation;

	protected override void OnEntered()
	{
		base.OnEntered();

		var economic = Contexts.sharedInstance.economic;
		ui.Show();
		ui.window.Init(Logic, economic.buildingsBoostEntity);

		_adsRewardedListenerImplementation = new AdRewardedState(Ads.BUILDINGS_BOOST_AD);
		_adsRewardedListenerImplementation.Init(ui.window,
			() => Logic.PlayerBuildingsBoostAds(Settings.BULDINGS_BOOST_ADS_PERCENT, Settings.BULDINGS_BOOST_ADS_DURATION_SECONDS));
	}

	public override void Exit()
	{
		_adsRewardedListenerImplementation?.Deinit();
		_adsRewardedListenerImplementation = null;
		base.Exit();
	}

	public void ShowAdsClick()
	{
		_adsRewardedListenerImplementation.ShowAd();
	}
}

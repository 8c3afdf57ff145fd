/// <summary>
/// Runs the offices-upgrade bank screen. On entry it creates a listener entity so that multiplier
/// changes reach OnAnyOfficesProductionMultiplier. It then shows the window with the current
/// multiplier and sets up a rewarded ad whose reward calls PlayerApplyOfficesUpgrade. Exit releases
/// the ad and destroys the listener before the base exit, so ad clicks work only while the state is
/// entered.
/// </summary>
public class Bank2State : MapDerivedState<Bank2UI>, IAnyOfficesProductionMultiplierListener
{
	private EconomicEntity _listener;

	private AdRewardedState _adsRewardedListenerImplementation;

	protected override void OnEntered()
	{
		base.OnEntered();

		var economic = Contexts.sharedInstance.economic;
		_listener = economic.CreateEntity();
		_listener.AddAnyOfficesProductionMultiplierListener(this);

		ui.Show();
		var multiplier = economic.hasOfficesProductionMultiplier ? economic.officesProductionMultiplier.multiplier : 1f;
		ui.window.Init(Logic, economic.officesProductionMultiplierEntity, multiplier);

		_adsRewardedListenerImplementation = new AdRewardedState(Ads.UPGRADE_OFFICES_AD);
		_adsRewardedListenerImplementation.Init(ui.window, () => Logic.PlayerApplyOfficesUpgrade());
	}

	public void OnAnyOfficesProductionMultiplier(EconomicEntity entity, float multiplier)
	{
		ui.window.UpdateCurrentUpgrades(multiplier);
	}

	public override void Exit()
	{
		_adsRewardedListenerImplementation?.Deinit();
		_adsRewardedListenerImplementation = null;
		_listener?.Destroy();
		_listener = null;
		base.Exit();
	}

	public void OnOfficesUpgradeClick()
	{
		_adsRewardedListenerImplementation.ShowAd();
	}
}

public class Bank3State : MapDerivedState<Bank3UI>
{
	private AdRewardedState _adsRewardedListenerImplementation;

	protected override void OnEntered()
	{
		base.OnEntered();

		var economic = Contexts.sharedInstance.economic;
		ui.Show();
		ui.window.Init(Logic, economic.buildingsBoostEntity);
	}

	public override void Exit()
	{
		_adsRewardedListenerImplementation?.Deinit();
		_adsRewardedListenerImplementation = null;
		base.Exit();
	}

	public void ShowAdsClick()
	{
	}
}

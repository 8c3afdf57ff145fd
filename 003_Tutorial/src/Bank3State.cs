public class Bank3State : MapDerivedState<Bank3UI>
{
	private AdRewardedState _adsRewardedListenerImplementation;

	protected override void OnEntered()
	{
	}

	public override void Exit()
	{
	}

	public void ShowAdsClick()
	{
	}
}

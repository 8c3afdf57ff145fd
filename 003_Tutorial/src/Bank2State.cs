public class Bank2State : MapDerivedState<Bank2UI>, IAnyOfficesProductionMultiplierListener
{
	private EconomicEntity _listener;

	private AdRewardedState _adsRewardedListenerImplementation;

	protected override void OnEntered()
	{
	}

	public void OnAnyOfficesProductionMultiplier(EconomicEntity entity, float multiplier)
	{
	}

	public override void Exit()
	{
	}

	public void OnOfficesUpgradeClick()
	{
	}
}

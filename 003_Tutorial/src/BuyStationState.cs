public class BuyStationState : MapDerivedState<BuyStationUI>, IAnyMoneyListener
{
	public int stationId;

	private EconomicEntity _listener;

	protected override void OnEntered()
	{
	}

	private static int GetDif(int dif)
	{
		return 0;
	}

	public override void Exit()
	{
	}

	public void OnAnyMoney(EconomicEntity entity, EngNotation value, EngNotation max)
	{
	}

	public void OnSoftBuyClick()
	{
	}
}

/// <summary>
/// Map state for buying a station. On entry it reads the station's cost, shows the window and
/// listens for money changes, so the window checks affordability again. A soft buy asks the logic
/// to buy the station, then pops this state if it is still on top.
/// </summary>
public class BuyStationState : MapDerivedState<BuyStationUI>, IAnyMoneyListener
{
	public int stationId;

	private EconomicEntity _listener;

	protected override void OnEntered()
	{
		base.OnEntered();

		var economic = Contexts.sharedInstance.economic;
		_listener = economic.CreateEntity();
		_listener.AddAnyMoneyListener(this);

		var data = fsm.database.stations.FindStation(stationId);
		ui.Show();
		ui.window.Init(true, Iaps.GetProduct(IAPGoods.station_0), data.cost, 0f);
		// The check runs at once when money is present, instead of waiting for the first money
		// change.
		if (economic.hasMoney)
			ui.window.CheckState(economic.money.value);
	}

	private static int GetDif(int dif)
	{
		return 0;
	}

	public override void Exit()
	{
		_listener?.Destroy();
		_listener = null;
		base.Exit();
	}

	public void OnAnyMoney(EconomicEntity entity, EngNotation value, EngNotation max)
	{
		ui.window.CheckState(value);
	}

	public void OnSoftBuyClick()
	{
		Logic.PlayerBuyStation(stationId);
		if (FSM.instance.CurrentState == this)
			FSM.instance.PopState();
	}
}

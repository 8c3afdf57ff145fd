public class BuyStationUI : IStateGUIWithWindow<BuyStationWindow>
{
	public override void Awake()
	{
	}

	public override void Show()
	{ }

	public override void Hide()
	{ }
}

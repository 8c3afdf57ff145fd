public class Bank2UI : IStateGUIWithWindow<Bank2Window>
{
	public override void Awake()
	{
	}

	public override void Show()
	{
	}

	public override void Hide()
	{
	}
}

/// <summary>
/// Shows the window together with the base UI, and on hide hides the window first when it is
/// assigned.
/// </summary>
public class Bank2UI : IStateGUIWithWindow<Bank2Window>
{
	public override void Awake()
	{
		base.Awake();
	}

	public override void Show()
	{
		base.Show();
		window.Show();
	}

	public override void Hide()
	{
		if (window != null)
			window.Hide();
		base.Hide();
	}
}

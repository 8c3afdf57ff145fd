/*
 * Shows the window with the base UI, and on hide hides the window first, when it is assigned, then
 * the base UI.
 */
using UnityEngine;

public class Bank3UI : IStateGUIWithWindow<Bank3Window>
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

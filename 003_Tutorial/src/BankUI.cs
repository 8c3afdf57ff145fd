using UnityEngine;

public class BankUI : IStateGUIWithWindow<BankWindow>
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

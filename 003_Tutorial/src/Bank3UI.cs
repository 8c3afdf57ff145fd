using UnityEngine;

public class Bank3UI : IStateGUIWithWindow<Bank3Window>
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

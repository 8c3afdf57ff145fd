using UnityEngine;
using TMPro;

public class SubsidyState : GameState<SubsidyUI>
{
	AdRewardedState _adsRewardedListenerImplementation;

	public bool science;
	public EngNotation moneyReward;
	public EngNotation scienceReward;
	protected override void OnEntered()
	{
	}

	public override void Exit()
	{
	}

	public void OnAdClick()
	{
	}

	void AdReward()
	{
	}

	public void OnCancelClick()
	{
	}
}

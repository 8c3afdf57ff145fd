using UnityEngine;
using UnityEngine.Purchasing;

public class BankState : MapDerivedState<BankUI>, IAnyCurrentSkinListener, IAnyPremiumAccountListener
{
	private EconomicEntity _listener;

	protected override void OnEntered()
	{
	}

	public override void Exit()
	{
	}

	private void UpdateButtons()
	{
	}

	private SkinButtonState GetSkinState(SkinType skin)
	{
		return default(SkinButtonState);
	}

	public void OnSetSkin(SkinType type)
	{
	}

	public void OnAnyCurrentSkin(EconomicEntity entity, SkinType value)
	{
	}

	public void OnAnyPremiumAccount(EconomicEntity entity, int level)
	{
	}

	public void CheatBuy(Product product)
	{
	}
}

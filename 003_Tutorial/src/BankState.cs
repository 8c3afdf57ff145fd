/*
 * Runs the skin and premium shop. On entry it logs the store opening and creates a listener entity
 * for current-skin and premium-account changes. It then binds the billing buttons to their
 * products and paints the three skin buttons. Either listener event repaints every skin button
 * from MenuState.GetSkinState. Exit destroys the listener so that no event reaches a closed shop.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class BankState : MapDerivedState<BankUI>, IAnyCurrentSkinListener, IAnyPremiumAccountListener
{
	private EconomicEntity _listener;

	protected override void OnEntered()
	{
		base.OnEntered();
		Analytics.StoreOpened(Analytics.StoreId.Bank);

		_listener = Contexts.sharedInstance.economic.CreateEntity();
		_listener.AddAnyCurrentSkinListener(this);
		_listener.AddAnyPremiumAccountListener(this);

		ui.Show();
		// Each billing button sells its product, at the store's price.
		foreach (var (button, id) in new[] { (ui.window.button2, IAPGoods.skin2), (ui.window.button3, IAPGoods.skin3), (ui.window.premium, IAPGoods.premium) })
		{
			button.billingButton.PredefinedProductID = id;
			button.billingButton.Init();
		}
		UpdateButtons();
	}

	public override void Exit()
	{
		_listener?.Destroy();
		_listener = null;
		base.Exit();
	}

	private void UpdateButtons()
	{
		ui.window.button1.SetSkinState(GetSkinState(SkinType.Skin1));
		ui.window.button2.SetSkinState(GetSkinState(SkinType.Skin2));
		ui.window.button3.SetSkinState(GetSkinState(SkinType.Skin3));
	}

	private SkinButtonState GetSkinState(SkinType skin)
	{
		return MenuState.GetSkinState(skin);
	}

	public void OnSetSkin(SkinType type)
	{
		// Any state other than NotBought means the skin is owned, so it is equipped at once.
		// Otherwise a store purchase starts, and nothing happens if the store returns no product
		// for that ID.
		if (GetSkinState(type) != SkinButtonState.NotBought)
		{
			Logic.PlayerSetCurrentSkin(type);
			return;
		}

		var product = Iaps.GetProduct(MenuState.GetSkinProductId(type));
		if (product != null)
			Iaps.initiatePurchase(product);
	}

	public void OnAnyCurrentSkin(EconomicEntity entity, SkinType value)
	{
		UpdateButtons();
	}

	public void OnAnyPremiumAccount(EconomicEntity entity, int level)
	{
		UpdateButtons();
	}

	public void CheatBuy(Product product)
	{
		Logic.CheatPurchase(product);
	}
}

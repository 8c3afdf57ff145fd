/*
 * Offers the player a subsidy of money or science, chosen by the science flag set before the state
 * is entered. On entry it computes both rewards and fills the window with the ad offer and three
 * in-app offers. It then wires an AdRewardedState for the matching ad placement to the window,
 * with AdReward as its callback. Exit releases that helper.
 */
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
		base.OnEntered();
		ui.Show();
		// Both rewards are computed, but only the one matching science is shown and granted.
		moneyReward = Logic.GetSubsidy(false);
		scienceReward = Logic.GetSubsidy(true);

		var ad = new OfferItem { science = science, reward = science ? scienceReward : moneyReward };
		// An in-app offer gives what the buildings make in its time (as the purchase system grants it).
		EngNotation Reward(float seconds) => science ? Logic.getScienceOfferReward(seconds) : Logic.getMoneyOfferReward(seconds);
		ui.window.Init(ad,
			new OfferItem { science = science, productID = science ? IAPGoods.offer_science_1 : IAPGoods.offer_money_1, reward = Reward(Settings.offerSecondsRew1) },
			new OfferItem { science = science, productID = science ? IAPGoods.offer_science_2 : IAPGoods.offer_money_2, reward = Reward(Settings.offerSecondsRew2) },
			new OfferItem { science = science, productID = science ? IAPGoods.offer_science_3 : IAPGoods.offer_money_3, reward = Reward(Settings.offerSecondsRew3) });

		_adsRewardedListenerImplementation = new AdRewardedState(science ? Ads.OFFER_SCIENCE : Ads.OFFER_MONEY);
		_adsRewardedListenerImplementation.Init(ui.window, AdReward);
	}

	public override void Exit()
	{
		_adsRewardedListenerImplementation?.Deinit();
		_adsRewardedListenerImplementation = null;
		base.Exit();
	}

	public void OnAdClick()
	{
		// Valid only between entry and exit, because the helper is null outside that span.
		_adsRewardedListenerImplementation.ShowAd();
	}

	void AdReward()
	{
		// Grants only the chosen resource and passes an empty EngNotation for the other one.
		if (science)
			Logic.PlayerSubsidy(new EngNotation(), scienceReward);
		else
			Logic.PlayerSubsidy(moneyReward, new EngNotation());
	}

	public void OnCancelClick()
	{
		// Pops only while this state is on top, so a repeated cancel, or one that arrives when
		// another state is above, does nothing.
		if (FSM.instance.CurrentState == this)
			FSM.instance.PopState();
	}
}

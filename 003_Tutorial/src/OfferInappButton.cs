/*
 * Shows one in-app purchase offer: init fills the duration and reward texts and hands the product
 * id to the billing button, while Start and Update do nothing.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.Assertions;

public class OfferInappButton : MonoBehaviour
{
	public TMP_Text TimeText;
	public TMP_Text RewardText;
	public Image RewardIconImage;
	public BillingButton BillingButton;

	public void init(OfferItem item)
	{
		TimeText.text = item.durationText;
		RewardText.text = item.reward.ToString();
		BillingButton.Init(item.productID);
	}

	void Start()
	{
	}

	void Update()
	{
	}
}

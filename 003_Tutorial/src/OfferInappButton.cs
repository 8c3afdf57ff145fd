using UnityEngine;
using TMPro;
using UnityEngine.UI;
using BradetroPlatform;
using UnityEngine.Assertions;

public class OfferInappButton : MonoBehaviour
{
	public TMP_Text TimeText;
	public TMP_Text RewardText;
	public Image RewardIconImage;
	public BillingButton BillingButton;

	public void init(OfferItem item)
	{
	}

	void Start()
	{
	}

	void Update()
	{
	}
}

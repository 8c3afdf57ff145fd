using JetBrains.Annotations;
using TMPro;
using UnityEngine;
using UnityEngine.Purchasing;

public class BuyStationWindow : MonoBehaviour
{
	public TMP_Text captionText;
	public TMP_Text descriptionText;
	public TMP_Text discountText;
	public GameObject discountGameObject;
	public TMP_Text softButtonText;
	public SimpleButton buyStationSoftButton;
	public TMP_Text buyAllText;
	public BillingButton hardButton;
	public BillingButton buyAllButton;

	private BuyStationState _state;
	private EngNotation _cost;

	public void Show()
	{
	}

	private void Start()
	{
	}

	public void Init(bool isSoftStation, [CanBeNull] Product product, EngNotation dataCost, float discount)
	{
	}

	public void Hide()
	{
	}

	public void CheckState(EngNotation playerMoney)
	{
	}

	protected void UpdateState(bool isActive)
	{
	}

	public void OnSoftBuyClick()
	{
	}

	public void OnCloseClick()
	{
	}
}

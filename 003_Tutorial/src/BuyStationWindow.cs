/*
 * Dialog for buying a station. Init stores the cost, labels the soft button, shows the
 * hard-currency button only when a store product is given, and shows the discount badge only for a
 * positive discount. CheckState compares the player's money with the stored cost. Clicks go to
 * BuyStationState.
 */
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
		gameObject.SetActive(true);
	}

	private void Start()
	{
	}

	public void Init(bool isSoftStation, [CanBeNull] Product product, EngNotation dataCost, float discount)
	{
		// The state is looked up here, so OnSoftBuyClick and OnCloseClick need Init to have run
		// first.
		_state = FSM.instance.GetState<BuyStationState>();
		_cost = dataCost;
		softButtonText.text = dataCost.ToString();
		buyStationSoftButton.gameObject.SetActive(isSoftStation);
		hardButton.gameObject.SetActive(product != null);
		if (product != null) hardButton.Init(product.definition.id);
		discountGameObject.SetActive(discount > 0f);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	public void CheckState(EngNotation playerMoney)
	{
		UpdateState(playerMoney >= _cost);
	}

	protected void UpdateState(bool isActive)
	{
	}

	public void OnSoftBuyClick()
	{
		_state.OnSoftBuyClick();
	}

	public void OnCloseClick()
	{
		// Closing pops only when this window's state is on top, so it never pops a different
		// state.
		if (FSM.instance.CurrentState == _state)
			FSM.instance.PopState();
	}
}

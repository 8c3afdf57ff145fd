/*
 * Window of the buildings-boost screen, which offers the boost by rewarded ad and by in-app
 * purchase. Init caches the Bank3State, the logic and the boost entity, and binds the purchase
 * button to the buildings_boost product. The ad button forwards to the state, and the ad helper
 * calls SetState as the ad's availability changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class Bank3Window : MonoBehaviour, IAdWindow
{
	public SimpleButton buttonAds;

	public SimpleButton buttonInapp;

	public BillingButton inappPurchase;

	public Image markAds;

	public Image markInapp;

	public TMPro.TMP_Text descTextAds;

	public TMPro.TMP_Text timerTextAds;

	public TMPro.TMP_Text buttonPercentTextAds;

	public GameObject Activated;

	public TMPro.TMP_Text ActivatedProductivityText;

	public TMPro.TMP_Text ActivatedTimer;

	public TMPro.TMP_Text descTextInapp;

	public TMPro.TMP_Text timerTextInapp;

	public TMPro.TMP_Text buttonPercentTextInapp;

	private Bank3State _state;

	private IMapLogicInfo _logic;

	private EconomicEntity _boostEntity;

	private bool adReady;

	public void Show()
	{
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	private void Start()
	{
	}

	public void Init(IMapLogicInfo logic, EconomicEntity buildingsBoostEntity)
	{
		_state = FSM.instance.GetState<Bank3State>();
		_logic = logic;
		_boostEntity = buildingsBoostEntity;
		inappPurchase.PredefinedProductID = IAPGoods.buildings_boost;
		inappPurchase.Init();
	}

	public void OnShowAdsClick()
	{
		_state.ShowAdsClick();
	}

	private void Update()
	{
	}

	private WindowState _adState;

	public WindowState State => _adState;

	public void SetState(WindowState state)
	{
		_adState = state;
		UpdateAdButton(state == WindowState.Unviewed);
	}

	public void UpdateAdButton(bool isReady)
	{
	}

	public void OnCloseClick()
	{
		// The pop happens only while this window's state is current, so a close click never
		// removes a different state stacked above it.
		if (FSM.instance.CurrentState == _state)
			FSM.instance.PopState();
	}
}

/*
 * Window of the offices-upgrade screen. Init caches the Bank2State, the logic and the entity, then
 * writes the current-upgrade text, which the state refreshes whenever the multiplier changes.
 * Clicks go to the state, and SetState stores the ad state that the rewarded-ad helper reports.
 */
using UnityEngine;

public class Bank2Window : MonoBehaviour, IAdWindow
{
	public SimpleButton button;

	public TMPro.TMP_Text timerText;

	public TMPro.TMP_Text descText;

	public TMPro.TMP_Text buttonPercentText;

	public TMPro.TMP_Text currentImprovesText;

	private Bank2State _state;

	private IMapLogicInfo _logic;

	private EconomicEntity _entity;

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

	public void Init(IMapLogicInfo logic, EconomicEntity economicEntity, float mult)
	{
		_state = FSM.instance.GetState<Bank2State>();
		_logic = logic;
		_entity = economicEntity;
		UpdateCurrentUpgrades(mult);
	}

	public void UpdateCurrentUpgrades(float multiplier)
	{
		currentImprovesText.text = Localization.GetBankCurrentOfficesUpgrade(multiplier);
	}

	public void OnOfficesUpgradeClick()
	{
		_state.OnOfficesUpgradeClick();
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
		// Pops only when this window's state is on top, so a close click does not pop some other
		// state pushed above it.
		if (FSM.instance.CurrentState == _state)
			FSM.instance.PopState();
	}
}

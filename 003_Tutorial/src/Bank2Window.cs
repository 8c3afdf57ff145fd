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
	}

	public void Hide()
	{
	}

	private void Start()
	{
	}

	public void Init(IMapLogicInfo logic, EconomicEntity economicEntity, float mult)
	{
	}

	public void UpdateCurrentUpgrades(float multiplier)
	{
	}

	private void Update()
	{
	}

	public void UpdateAdButton(bool isReady)
	{
	}

	public void OnCloseClick()
	{
	}
}

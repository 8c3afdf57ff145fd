using UnityEngine;

public class BusUpgradeUI : IStateGUIWithWindow<BusUpgradeWindow>
{
	public SharedUI sharedUI;
	public SharedTopUI topUI;
	public RectTransform tutorialArrow;
	public RectTransform tutorialArrowSwipe;
	public StrategicCameraControl strategicCamera;

	public override void Awake()
	{
		base.Awake();
	}

	public override void Show()
	{
		base.Show();
	}

	public override void Hide()
	{
		base.Hide();
	}

	public BusWindow BusWindow => window.bus;

	public void SetTutorialArrow(bool show, string arg0 = null, string key = null)
	{
		tutorialArrow.gameObject.SetActive(show);
	}
}

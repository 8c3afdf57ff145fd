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
	}

	public override void Show()
	{ }

	public override void Hide()
	{ }

	public BusWindow BusWindow => null;
}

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

	/// <summary>Shows or hides the tutorial's arrow; it points at the row of the item the key names, when the list has it.</summary>
	public void SetTutorialArrow(bool show, string arg0 = null, string key = null)
	{
		if (key != null && FSM.instance.database.upgrades.FindUpgrade(key) is { } data)
		{
			window.GetItemPosition(data, out var position, out var visibility);
			tutorialArrow.position = visibility == 1 ? position : tutorialArrow.position;
		}
		tutorialArrow.gameObject.SetActive(show);
	}
}

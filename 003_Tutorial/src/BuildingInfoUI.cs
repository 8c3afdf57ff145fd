using UnityEngine;

public class BuildingInfoUI : IStateGUIWithWindow<BuildingInfoWindow>
{
	public override void Awake()
	{
	}

	public override void Show()
	{
	}

	public override void Hide()
	{
	}
}

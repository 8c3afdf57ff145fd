using UnityEngine;

public class DroneEditorSelectLevelUI : IStateGUIWithWindow<DroneEditorSelectLevelWindow>
{
	public GameObject content;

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

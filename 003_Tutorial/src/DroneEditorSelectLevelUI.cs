/*
 * UI for the level-select screen, with a content object. Awake, Show and Hide just run the base
 * code.
 */
using UnityEngine;

public class DroneEditorSelectLevelUI : IStateGUIWithWindow<DroneEditorSelectLevelWindow>
{
	public GameObject content;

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
}

/*
 * Main menu GUI: on Awake it runs the base setup, then sets the main menu wall image.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class MenuUI : IStateGUIWithWindow<MenuWindow>
{
	public override void Awake()
	{
		base.Awake();
		SetImage(AssetsPath.wall_mainMenu);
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

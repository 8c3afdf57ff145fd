/*
 * Loading-screen GUI that sets the shop wall image on Awake and otherwise keeps the base
 * behaviour.
 */
using UnityEngine;

public class MapLoadingUI : IStateGUIWithWindow<MapLoadingWindow>
{
    public override void Awake()
    {
        SetImage(AssetsPath.wall_shop);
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

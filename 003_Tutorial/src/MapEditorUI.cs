/*
 * State UI for the map editor window, whose Awake, Show and Hide only defer to the base class.
 */
using UnityEngine;
using UnityEngine.UI;

public class MapEditorUI : IStateGUIWithWindow<MapEditorWindow>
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

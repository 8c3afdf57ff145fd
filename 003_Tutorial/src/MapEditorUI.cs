using UnityEngine;
using UnityEngine.UI;

public class MapEditorUI : IStateGUIWithWindow<MapEditorWindow>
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

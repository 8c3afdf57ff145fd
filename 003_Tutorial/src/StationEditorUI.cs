using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.EventSystems;

public class StationEditorUI : IStateGUIWithWindow<StationEditorWindow>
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

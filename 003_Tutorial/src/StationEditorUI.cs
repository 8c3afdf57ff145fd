/*
 * The station editor state's UI holder: Awake, Show and Hide only call the base, and content is a
 * field set on the scene object.
 */
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.EventSystems;

public class StationEditorUI : IStateGUIWithWindow<StationEditorWindow>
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

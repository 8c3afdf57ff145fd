/*
 * Generic state UI whose Awake, Show and Hide do nothing.
 */
using UnityEngine;

public class MapDrawUI<T> : IStateGUIWithWindow<T> where T : StateUI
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

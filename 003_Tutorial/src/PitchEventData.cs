using UnityEngine;
using UnityEngine.EventSystems;

public class PitchEventData : BaseEventData
{
    public float delta;
    public Vector2 center;

    public PitchEventData(EventSystem eventSystem) : base(eventSystem)
    {
    }
}

using UnityEngine;
using UnityEngine.EventSystems;

public class PitchEventData : BaseEventData
{
    public float delta;
    public Vector2 center;
    /// <summary>The distance between the two pointers, kept to measure the next change.</summary>
    public float dist;

    public PitchEventData(EventSystem eventSystem) : base(eventSystem)
    {
    }
}

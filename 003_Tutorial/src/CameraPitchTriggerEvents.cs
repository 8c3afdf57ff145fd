using System;
using UnityEngine.Events;

public partial class CameraPitchTrigger
{
    /// <summary>Two pointers pinched: the change of their distance and their centre.</summary>
    [Serializable] public class PitchEvent : UnityEvent<PitchEventData> { }
}

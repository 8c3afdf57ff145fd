/*
 * The IEventSystemHandler base lets Unity's ExecuteEvents dispatch pitch events to implementers.
 */
using UnityEngine.EventSystems;

public interface ICameraPitchHandler : IEventSystemHandler
{
    void OnPitch(PitchEventData eventData);
}

/*
 * The IEventSystemHandler base lets Unity's ExecuteEvents dispatch orientation events to
 * implementers.
 */
using UnityEngine.EventSystems;

public interface IOrientationChangedHandler : IEventSystemHandler
{
    void OnOrientationChanged(OrientationEventData eventData);
}

/*
 * Unity EventSystem event data carrying whether an orientation is horizontal.
 */
using UnityEngine.EventSystems;

public class OrientationEventData : BaseEventData 
{
    public bool isHorizontal;

    public OrientationEventData(EventSystem eventSystem) : base(eventSystem)
    {
    }
}

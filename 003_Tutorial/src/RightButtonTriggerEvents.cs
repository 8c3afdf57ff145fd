using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public partial class RightButtonTrigger
{
    /// <summary>The left pointer button went down, came up or clicked over the trigger.</summary>
    [Serializable] public class LeftButton : UnityEvent<PointerEventData> { }

    /// <summary>The right pointer button went down, came up or clicked over the trigger.</summary>
    [Serializable] public class RightButton : UnityEvent<PointerEventData> { }

    /// <summary>The pointer moved over the trigger with the left button held.</summary>
    [Serializable] public class MouseMove : UnityEvent<PointerEventData> { }
}

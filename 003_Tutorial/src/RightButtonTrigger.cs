/*
 * Polls the mouse each frame and turns left and right button presses over this object into
 * callbacks. Nothing runs while the cursor is on the left half of the screen. On the right half,
 * GenerateEvent moves the position left by half the screen width and raycasts there, returning
 * data only when this GameObject is hit. Left down and up, right down and up, and left-button
 * moves each invoke their callback; lastIntersection remembers the last hit point, so moves fire
 * only when it changes.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;

public partial class RightButtonTrigger : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public LeftButton onLeftDown;
    public LeftButton onLeftUp;
    public LeftButton onLeftClick;

    public RightButton onRightDown;
    public RightButton onRightUp;
    public RightButton onRightClick;

    public MouseMove onMouseMove;

    bool isOver = false;
    bool isLeftPressed = false;
    bool isRightPressed = false;
    Vector3 lastIntersection;

    void Start()
    {
    }

    void Update()
    {
        // Screen.width / 2 is integer division: at 1920 wide, x below 960 ends the frame, while x
        // = 960 still passes.
        if (Input.mousePosition.x - Screen.width / 2 < 0)
            return;

        if (Input.GetMouseButtonDown(0))
        {
            isLeftPressed = true;
            var eventData = GenerateEvent();
            if (eventData != null)
            {
                lastIntersection = eventData.pointerCurrentRaycast.worldPosition;
                onLeftDown?.Invoke(eventData);
            }
        }

        // This is also true on the press frame, but the down branch has just stored the same hit
        // point, so no move fires then.
        if (Input.GetMouseButton(0))
        {
            var eventData = GenerateEvent();
            if (eventData != null)
            {
                if (lastIntersection != eventData.pointerCurrentRaycast.worldPosition)
                    onMouseMove?.Invoke(eventData);

                lastIntersection = eventData.pointerCurrentRaycast.worldPosition;
            }
        }

        if (Input.GetMouseButtonUp(0))
        {
            isLeftPressed = false;
            var eventData = GenerateEvent();
            if (eventData != null)
            {
                lastIntersection = eventData.pointerCurrentRaycast.worldPosition;
                onLeftUp?.Invoke(eventData);
            }
        }

        if (Input.GetMouseButtonDown(1))
        {
            isRightPressed = true;
            var eventData = GenerateEvent();
            if (eventData != null)
            {
                lastIntersection = eventData.pointerCurrentRaycast.worldPosition;
                onRightDown?.Invoke(eventData);
            }
        }

        if (Input.GetMouseButtonUp(1))
        {
            isRightPressed = false;
            var eventData = GenerateEvent();
            if (eventData != null)
            {
                lastIntersection = eventData.pointerCurrentRaycast.worldPosition;
                onRightUp?.Invoke(eventData);
            }
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        isOver = true;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        // Leaving the object clears both pressed flags.
        isOver = false;
        isLeftPressed = false;
        isRightPressed = false;
    }

    PointerEventData GenerateEvent()
    {
        var position = Input.mousePosition;
        // Example at 1920 wide: mouse x 1500 is raycast at 540, while x 960 stays 960.
        if (position.x > Screen.width / 2)
        {
            position.x -= Screen.width / 2;
        }

        var pointerEventData = new PointerEventData(UnityEngine.EventSystems.EventSystem.current);
        pointerEventData.position = position;
        List<RaycastResult> raycastResults = new List<RaycastResult>();
        EventSystem.current.RaycastAll(pointerEventData, raycastResults);

        // A default RaycastResult has no gameObject, so a miss on this object returns null and the
        // caller skips its callback.
        RaycastResult res = raycastResults.FirstOrDefault(r => r.gameObject == gameObject);
        if (res.gameObject != null)
        {
            pointerEventData.pointerCurrentRaycast = res;

            return pointerEventData;
        }

        return null;
    }
}

/*
 * Detects a two-finger pinch on this UI object. OnBeginDrag registers each pointer, OnEndDrag
 * drops it, and OnDrag keeps the latest data for each pointer. While exactly two pointers are
 * down, each drag measures the bounding box of both positions. From the second such drag on, it
 * fires OnPitch with the change in the box's diagonal and its center.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;

public partial class CameraPitchTrigger : MonoBehaviour, IDragHandler,IBeginDragHandler,IEndDragHandler
{
    List<PointerEventData> currentPointers = new List<PointerEventData>();
    PitchEventData prevData;
    public PitchEvent OnPitch;
    public void OnDrag(PointerEventData eventData)
    {
        // Needs the pointer to have been registered by OnBeginDrag, since FindIndex gives -1 for
        // an unknown id.
        int index = currentPointers.FindIndex(p => p.pointerId == eventData.pointerId);
        currentPointers[index] = eventData;

        if (currentPointers.Count == 2)
        {
            float deltaDist;

            Vector2 center;
            float curDist;

            CalculateCenter(out center,out curDist);

            var pitchEventData = new PitchEventData(EventSystem.current)
            {
            };

            // With no previous measurement (the first two-pointer drag, or one right after a
            // pointer ended) nothing is fired, and this drag only sets the baseline distance.
            // Example: a baseline of 200 and a current 250 give delta 50, positive when the
            // fingers spread.
            if (prevData!=null)
            {
                deltaDist = curDist - prevData.dist;
                pitchEventData.delta = deltaDist;
                pitchEventData.center = center;
                OnPitch.Invoke(pitchEventData);
            }
            pitchEventData.dist = curDist;

            prevData = pitchEventData;
            Debug.Log("Pitch control , state = CHANGED!! drad");
        }
    }

    /// <summary>
    /// Requires a non-empty list. Example: for (100,100) and (300,250) the center is (200,175) and
    /// dist is the diagonal, 250.
    /// </summary>
    void CalculateCenter(out Vector2 center, out float dist)
    {
        var list = currentPointers;

        float minx = list[0].position.x;
        float maxx = list[0].position.x;

        float miny = list[0].position.y;
        float maxy = list[0].position.y;
        for (int i = 0; i < list.Count; i++)
        {
            var eventData = list[i];

            minx = Mathf.Min(minx, eventData.position.x);
            maxx = Mathf.Max(maxx, eventData.position.x);

            miny = Mathf.Min(miny, eventData.position.y);
            maxy = Mathf.Max(maxy, eventData.position.y);
        }

        center = (new Vector2(maxx, maxy) + new Vector2(minx, miny))/2.0f;
        dist = (new Vector2(maxx, maxy) - new Vector2(minx, miny)).magnitude;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (null == currentPointers.FirstOrDefault(p => p.pointerId == eventData.pointerId))
        {
            currentPointers.Add(eventData);
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        currentPointers.RemoveAll(p => p.pointerId == eventData.pointerId);
        prevData = null;
    }
}

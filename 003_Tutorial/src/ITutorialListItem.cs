/*
 * List item reporting its Vector3 position for tutorial use.
 */
using UnityEngine;

public interface ITutorialListItem
{
    Vector3 GetPosition();
}

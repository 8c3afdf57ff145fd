/*
 * Three horizontal anchors; Center, the first, is the zero default.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public enum HorizontalAnchorType
{
    Center,Left,Right
}

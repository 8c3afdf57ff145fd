/*
 * Serializable holder for an array of Unity Sprites, editable in the Inspector.
 */
using UnityEngine;

[System.Serializable]
public class ObstacleSequence {
    public Sprite[] sprites;
}

/*
 * Serializable obstacle record of its cell and damage; IsRemoved is always false.
 */
using System;

[Serializable]
public class ObstacleSave {
    public bool IsRemoved => false;
    public Point pos;
    public int damage;

    public bool ContainsPos(Point point) => pos == point;
}

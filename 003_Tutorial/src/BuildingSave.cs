/*
 * Serializable save record holding a map Point p and an int t.
 */
using System;

[Serializable]
public class BuildingSave
{
    public Point p;
    public int t;
}

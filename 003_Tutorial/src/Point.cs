/*
 * Point is an integer cell or offset on the map grid. It has component-wise arithmetic, the four
 * unit directions and a length truncated to an integer. MoveTowards builds on that length to step
 * a cell toward a target. The type is Serializable, so Unity can store its x and y fields.
 */
using System;
using UnityEngine;

[Serializable]
public struct Point
{
    public int x;
    public int y;

    static readonly Point zeroVector = new(0, 0);
    static readonly Point leftVector = new(-1, 0);
    static readonly Point rightVector = new(1, 0);
    static readonly Point upVector = new(0, 1);
    static readonly Point downVector = new(0, -1);

    public static Point zero => zeroVector;
    public static Point left => leftVector;
    public static Point right => rightVector;
    public static Point up => upVector;
    public static Point down => downVector;
    /// <summary>
    /// The order is clockwise, starting from up: up, right, down, left.
    /// </summary>
    public static Point[] directions = {up, right, down, left};

    public Point(int x, int y) { this.x = x; this.y = y; }

    /// <summary>The cell moved by dx, dy.</summary>
    public Point Translate(int dx, int dy) => new Point(x + dx, y + dy);

    /// <summary>The cell's index when a grid of the given width is read row by row.</summary>
    public int LinearIndex(int width) => y * width + x;

    public override bool Equals(object other) {return Equals((Point)other);}
    public bool Equals(Point other) => x == other.x && y == other.y;

    public static Point operator +(Point a, Point b) => new Point(a.x + b.x, a.y + b.y);
    public static Point operator -(Point a, Point b) => new Point(a.x - b.x, a.y - b.y);
    public static Point operator *(Point a, Point b) => new Point(a.x * b.x, a.y * b.y);
    /// <summary>
    /// Integer division truncates toward zero, so (7, -7) / (2, 2) gives (3, -3). A zero component
    /// in the divisor throws DivideByZeroException.
    /// </summary>
    public static Point operator /(Point a, Point b) => new Point(a.x / b.x, a.y / b.y);
    public static Point operator -(Point a) => new Point(-a.x, -a.y);
    public static Point operator *(Point a, int d) => new Point(a.x * d, a.y * d);
    public static Point operator *(int d, Point a) => new Point(a.x * d, a.y * d);
    public static Point operator /(Point a, int d) => new Point(a.x / d, a.y / d);
    public static bool operator ==(Point lhs, Point rhs) => (lhs.x == rhs.x) && (lhs.y == rhs.y);
    public static bool operator !=(Point lhs, Point rhs) => !(lhs == rhs);

    public int sqrMagnitude => x * x + y * y;
    /// <summary>
    /// The distance and the step are both whole numbers, so a target within reach is returned
    /// exactly and never overshot.
    /// </summary>
    public static Point MoveTowards(Point current, Point target, int maxDistanceDelta)
    {
        Point a = target - current;
        int magnitude = a.magnitude;
        // A zero magnitude returns here, which keeps the division below from dividing by zero.
        // Because magnitude truncates, (3, 3) counts as 4 away, so a step of 4 jumps straight to
        // it.
        if (magnitude <= maxDistanceDelta || magnitude == 0)
        {
            return target;
        }
        // Each component of the step is rounded, so a diagonal step moves too: from (0,0) toward
        // (10,0) with step 3 this gives (3,0), and toward (3,3) with step 1 it gives (1,1).
        return current + new Point(Mathf.RoundToInt(a.x * maxDistanceDelta / (float)magnitude), Mathf.RoundToInt(a.y * maxDistanceDelta / (float)magnitude));
    }
    /// <summary>
    /// The square root is truncated: (1, 1) gives 1 and (3, 4) gives 5.
    /// </summary>
    public int magnitude => (int)Math.Sqrt(x * x + y * y);

    /// <summary>
    /// The text has the form "(x, y)", for example "(3, -1)".
    /// </summary>
    public override string ToString() => "(" + x + ", " + y + ")";
}

/// <summary>
/// Pairs a Point with a pivot Point; X and Y read only value, never pivot.
/// </summary>
public class LinkedPoint {
    public Point value;
    public Point pivot;

    public int X => value.x;
    public int Y => value.y;
}

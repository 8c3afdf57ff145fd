using UnityEngine;

/// <summary>Small conversions the map views use between cells, world positions and the screen.</summary>
public static class ViewExtensions
{
    /// <summary>A cell is a plain value: there is nothing to release.</summary>
    public static void Dispose(this Point point)
    {
    }

    /// <summary>The world position where the map draws the cell (see Settings.PointToPos).</summary>
    public static Vector3 ToUnityPositionDesign(this Point point) => Settings.PointToPos(point);

    public static void ReplacePosition(this Transform transform, Vector3 localPosition)
    {
        transform.localPosition = localPosition;
    }

    public static Vector3 ScreenToWorld(this Vector2 screenPosition, Camera camera)
        => camera.ScreenToWorldPoint(new Vector3(screenPosition.x, screenPosition.y, 0f));

    /// <summary>The nearest cell to a position given in cells.</summary>
    public static Point ToGrid2d(this Vector2 cellPosition)
        => new Point(Mathf.RoundToInt(cellPosition.x), Mathf.RoundToInt(cellPosition.y));

    /// <summary>The cell a position given in cells falls in.</summary>
    public static Point AsPoint(this Vector2 cellPosition)
        => new Point(Mathf.FloorToInt(cellPosition.x), Mathf.FloorToInt(cellPosition.y));

    /// <summary>Tells a flying object's animator that it has reached its target.</summary>
    public static void reachTarget(this Animator animator)
    {
        animator.SetTrigger(ReachTargetHash);
    }

    private static readonly int ReachTargetHash = Animator.StringToHash("reachTarget");

    /// <summary>Places a copy of a skin layer's object under the parent, keeping its local or world placement.</summary>
    public static GameObject Instantiate(this GameObject prefab, Transform parent, Space space)
        => Object.Instantiate(prefab, parent, space == Space.World);
}

using UnityEngine;

/// <summary>Converts between the map's world positions and its cells.</summary>
public static class DataConverter
{
    /// <summary>The cell under a point of the screen (the pointer's position), as the map's camera shows the map.</summary>
    public static Point WorldToGrid(Vector3 screenPosition)
    {
        var control = StrategicCameraControl.instance;
        var camera = control != null && control.camera != null ? control.camera : Camera.main;
        return PosToPoint(camera.ScreenToWorldPoint(new Vector3(screenPosition.x, screenPosition.y, 0f)));
    }

    /// <summary>The cell drawn nearest to a world position (the inverse of Settings.PointToPos).</summary>
    public static Point PosToPoint(Vector3 position)
        => new Point(Mathf.RoundToInt(position.x / Settings.CELL_WIDTH_UNITS),
            Mathf.RoundToInt(position.y / Settings.CELL_HEIGHT_UNITS));

    /// <summary>A cell outside the map the camera shows.</summary>
    public static bool IsFieldInvalid(Point point)
    {
        Rect full = StrategicCameraControl.full;
        return full.width > 0f && full.height > 0f && !full.Contains(new Vector2(point.x, point.y));
    }
}

public enum MapDrawerTool {
    None,
    GroundEraser,
    Ground,
    ObstacleEraser,
    Mountain,
    Forest,
    // The same tools under the names Global.GetToolIcon uses.
    GROUND_ERASER = GroundEraser, GROUND = Ground, OBSTACLE_ERASER = ObstacleEraser, MOUNTAIN = Mountain, FOREST = Forest
}

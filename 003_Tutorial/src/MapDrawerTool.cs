public enum MapDrawerTool {
    None,
    GroundEraser,
    Ground,
    ObstacleEraser,
    Mountain,
    Forest
}

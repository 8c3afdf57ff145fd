/// <summary>
/// Obstacle kinds; None is 0, so an unset ObstacleType field reads None.
/// </summary>
public enum ObstacleType {
    None,
    Mountain,
    Forest,
}

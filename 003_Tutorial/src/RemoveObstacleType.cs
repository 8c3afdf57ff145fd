/// <summary>
/// Obstacle removal modes; Free is 0, the default for an unset field.
/// </summary>
public enum RemoveObstacleType
{
    Free,
    Ad,
    Paid,
    RemoveAll,
}

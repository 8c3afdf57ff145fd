using UnityEngine;

public class ObstacleToRepair {
    public GameEntity entity;
    public Transform transform;
    /// <summary>Where the obstacle stands on the map, and its entity.</summary>
    public Vector2 position;
    public GameEntity obstacle;
}

using UnityEngine;

public class ObstacleToRepair {
    public GameEntity entity;
    public Transform transform;
}

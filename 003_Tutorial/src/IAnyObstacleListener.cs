/*
 * Receives an obstacle GameEntity with its hp and isActive flag.
 */
using Entitas;

public interface IAnyObstacleListener
{
    void OnAnyObstacle(GameEntity entity, int hp, bool isActive);
}

/*
 * Receives an upgrade entity with its id string and level.
 */
using Entitas;

public interface IAnyUpgradeListener
{
    void OnAnyUpgrade(GameEntity entity, string id, int level);
}

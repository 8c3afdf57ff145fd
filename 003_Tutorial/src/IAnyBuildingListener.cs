/*
 * Receives a building entity with its id string and BuildingType.
 */
using Entitas;

public interface IAnyBuildingListener
{
    void OnAnyBuilding(GameEntity entity, string id, BuildingType type);
}

/*
 * Receives the entity plus BuildingRemovedInfoComponent's id, stationId and e fields.
 */
using Entitas;

public interface IAnyBuildingRemovedInfoListener
{
    void OnAnyBuildingRemovedInfo(GameEntity entity, string id, int stationId, GameEntity e);
}

/*
 * Receives a proto entity with all five BuildingProtoComponent field values.
 */
using Entitas;

public interface IAnyBuildingProtoListener
{
    void OnAnyBuildingProto(
        GameEntity entity, string id, bool isUnlocked, int lifetimeSeconds, int visualUpgradeLevel,
        EngNotation production);
}

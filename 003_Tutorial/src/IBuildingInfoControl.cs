/*
 * UI control refreshed with building data, map logic, proto, entity and warning.
 */
using Entitas;

public interface IBuildingInfoControl
{
    void UpdateInfo(
        BuildingData data, MapLogic logic, BuildingProtoComponent proto, GameEntity entity,
        BuildingWarning warning);
}

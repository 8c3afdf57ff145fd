/*
 * Callback taking only the GameEntity whose building-removed event is raised.
 */
using Entitas;

public interface IAnyBuildingRemovedListener
{
    void OnAnyBuildingRemoved(GameEntity entity);
}

/*
 * Receives only the GameEntity whose super-ship-active event is raised.
 */
using Entitas;

public interface IAnySuperShipActiveListener
{
    void OnAnySuperShipActive(GameEntity entity);
}

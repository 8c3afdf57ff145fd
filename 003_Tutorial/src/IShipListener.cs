/*
 * Receives a ship entity's production and its count of converters.
 */
using Entitas;

public interface IShipListener
{
    void OnShip(GameEntity entity, EngNotation production, int convertersCount);
}

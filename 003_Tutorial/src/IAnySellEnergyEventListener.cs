/*
 * Receives a sell-energy event entity and the EngNotation amount it carries.
 */
using Entitas;

public interface IAnySellEnergyEventListener
{
    void OnAnySellEnergyEvent(GameEntity entity, EngNotation value);
}

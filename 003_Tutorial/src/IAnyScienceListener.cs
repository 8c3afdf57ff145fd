/*
 * Receives the Economic entity and the current science amount as EngNotation.
 */
using Entitas;

public interface IAnyScienceListener
{
    void OnAnyScience(EconomicEntity entity, EngNotation value);
}

/*
 * Receives the Economic entity and science production as EngNotation.
 */
using Entitas;

public interface IAnyScienceStatsListener
{
    void OnAnyScienceStats(EconomicEntity entity, EngNotation production);
}

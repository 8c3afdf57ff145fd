/*
 * Receives the Economic entity and one offices rate EngNotation value.
 */
using Entitas;

public interface IAnyOfficesStatsListener
{
    void OnAnyOfficesStats(EconomicEntity entity, EngNotation rate);
}

/*
 * Receives maximum offices production and current production as EngNotation values.
 */
using Entitas;

public interface IAnyMoneyStatsListener
{
    void OnAnyMoneyStats(EconomicEntity entity, EngNotation maxOfficesProduction,
        EngNotation production);
}

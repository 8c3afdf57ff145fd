/// <summary>
/// Receives EnergyStatsComponent's three fields in their declaration order.
/// </summary>
public interface IAnyEnergyStatsListener
{
    void OnAnyEnergyStats(
        EconomicEntity entity, EngNotation maxProduction, EngNotation production,
        EngNotation maxStore);
}

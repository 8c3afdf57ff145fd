/*
 * Receives money, research and energy profits plus a long time value.
 */
using Entitas;

public interface IAnyStartGameListener
{
    void OnAnyStartGame(EconomicEntity entity,
    EngNotation moneyProfit, EngNotation researchProfit, EngNotation energyProfit,
        long time);
}

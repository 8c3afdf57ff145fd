/*
 * Receives the Economic entity with the current money value and maxValue.
 */
using Entitas;

public interface IAnyMoneyListener
{
    void OnAnyMoney(EconomicEntity entity, EngNotation value, EngNotation maxValue);
}

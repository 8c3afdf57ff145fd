/*
 * Receives FastCalculateComponent's outTime, money income and science income.
 */
using Entitas;

public interface IAnyFastCalculateListener
{
    void OnAnyFastCalculate(
        EconomicEntity entity, System.TimeSpan outTime, EngNotation moneyIncome,
        EngNotation scienceIncome);
}

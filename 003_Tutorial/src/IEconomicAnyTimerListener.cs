/*
 * Receives an Economic entity's TimerType and integer expiresAt value.
 */
using Entitas;

public interface IEconomicAnyTimerListener
{
    void OnAnyTimer(EconomicEntity entity, TimerType type, int expiresAt);
}

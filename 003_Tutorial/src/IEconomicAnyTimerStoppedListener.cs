/*
 * Receives an Economic entity and the TimerType that stopped.
 */
using Entitas;

public interface IEconomicAnyTimerStoppedListener
{
    void OnAnyTimerStopped(EconomicEntity entity, TimerType type);
}

/*
 * Receives an Economic entity and the TimerType that stopped.
 */
using Entitas;

public interface IEconomicTimerStoppedListener
{
    void OnTimerStopped(EconomicEntity entity, TimerType type);
}

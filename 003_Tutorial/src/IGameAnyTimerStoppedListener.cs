/*
 * Receives a GameEntity and the TimerType that stopped.
 */
using Entitas;

public interface IGameAnyTimerStoppedListener
{
    void OnAnyTimerStopped(GameEntity entity, TimerType type);
}

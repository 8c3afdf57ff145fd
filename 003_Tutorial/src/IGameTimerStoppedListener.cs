/*
 * Receives a GameEntity and the TimerType that stopped.
 */
using Entitas;

public interface IGameTimerStoppedListener
{
    void OnTimerStopped(GameEntity entity, TimerType type);
}

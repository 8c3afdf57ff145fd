/*
 * Receives a GameEntity's TimerType and integer expiresAt value.
 */
using Entitas;

public interface IGameAnyTimerListener
{
    void OnAnyTimer(GameEntity entity, TimerType type, int expiresAt);
}

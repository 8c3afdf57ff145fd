/*
 * Entity carrying a TimerComponent: query it, or add, replace or remove it by TimerType and
 * expiresAt.
 */
using Entitas;

public interface ITimerEntity
{
    TimerComponent timer { get; }

    bool hasTimer { get; }

    void AddTimer(TimerType newType, int newExpiresAt);
    void ReplaceTimer(TimerType newType, int newExpiresAt);
    void RemoveTimer();
}

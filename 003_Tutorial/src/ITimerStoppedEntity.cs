/*
 * Entity carrying a TimerStoppedComponent: query it, or add, replace or remove it by TimerType.
 */
using Entitas;

public interface ITimerStoppedEntity
{
    TimerStoppedComponent timerStopped { get; }

    bool hasTimerStopped { get; }

    void AddTimerStopped(TimerType newType);
    void ReplaceTimerStopped(TimerType newType);
    void RemoveTimerStopped();
}

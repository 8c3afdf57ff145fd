using Entitas;
using UnityEngine;

/// <summary>
/// Advances the map's current tick with game time and stops the timers whose tick has come: a stopped timer
/// becomes a TimerStopped component for this tick's systems and events, removed again in the cleanup.
/// </summary>
public class TimersSystem : IExecuteSystem, ICleanupSystem {

    private GameContext _gameContext;
    private EconomicContext _economicContext;

    private IGroup<GameEntity> _timers;
    private IGroup<GameEntity> _stopped;
    private IGroup<EconomicEntity> _timersEconomic;
    private IGroup<EconomicEntity> _stoppedEconomic;
    private EconomicService _economicService;
    private float _time;

    public TimersSystem(Contexts contexts, Services services)
    {
        _gameContext = contexts.game;
        _economicContext = contexts.economic;
        _economicService = services.economic;
        _timers = _gameContext.GetGroup(GameMatcher.Timer);
        _stopped = _gameContext.GetGroup(GameMatcher.TimerStopped);
        _timersEconomic = _economicContext.GetGroup(EconomicMatcher.Timer);
        _stoppedEconomic = _economicContext.GetGroup(EconomicMatcher.TimerStopped);
    }

    public void Execute()
    {
        _time += Time.deltaTime;
        int tick = _gameContext.currentTick.value + Settings.SecondsToTicks(_time);
        _time -= Settings.TicksToSeconds(tick - _gameContext.currentTick.value);
        _gameContext.ReplaceCurrentTick(tick);

        foreach (var e in _timers.GetEntities())
        {
            if (e.timer.expiresAt > tick) continue;
            e.ReplaceTimerStopped(e.timer.type);
            e.RemoveTimer();
        }

        foreach (var e in _timersEconomic.GetEntities())
        {
            if (e.timer.expiresAt > tick) continue;
            e.ReplaceTimerStopped(e.timer.type);
            e.RemoveTimer();
            if (!e.hasBuildingsBoost) continue;
            // The buildings boost is over: production returns.
            _economicContext.ReplaceBuildingsBoost(1f, false);
            _economicService.SyncStats();
            Debug.Log("Buildings boost over");
        }
    }

    public void Cleanup()
    {
        foreach (var e in _stopped.GetEntities()) e.RemoveTimerStopped();
        foreach (var e in _stoppedEconomic.GetEntities()) e.RemoveTimerStopped();
    }
}

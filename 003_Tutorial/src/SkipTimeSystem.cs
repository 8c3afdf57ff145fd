/*
 * Answers skip-time inputs: each one credits the money and science it carries through
 * EconomicService.AddIncome and moves every running timer in the game and economic contexts
 * earlier by the skipped seconds, so that TimersSystem sees them expire as if that time had
 * passed.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public sealed class SkipTimeSystem : PlayerInputSystem
{
    private StaticDatabase _db;
    private EntityService _entityService;
    private EconomicService _economicService;

    public SkipTimeSystem(Contexts contexts, Services services, StaticDatabase db) : base(contexts)
    {
        _db = db;
        _entityService = services.entity;
        _economicService = services.economic;
    }

    protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
    {
        return context.CreateCollector(InputMatcher.SkipTime.Added());
    }

    protected override bool Filter(InputEntity entity)
    {
        return entity.hasSkipTime;
    }

    /// <summary>A timer's end comes the skipped time sooner.</summary>
    private int calculateNewAbsoluteTick(float secondsPassed, int expiresAt)
    {
        // Example: with expiresAt 500 and a skip worth 120 ticks the timer ends at 380; a result
        // at or below the current tick stops it on the next TimersSystem run.
        return expiresAt - Settings.SecondsToTicks(secondsPassed);
    }

    /// <summary>Skipping time gives the money and science made in it, and brings the timers' ends (the world's and the economy's) closer by it.</summary>
    protected override void Execute(List<InputEntity> entities)
    {
        foreach (var e in entities)
        {
            var skip = e.skipTime;
            _economicService.AddIncome(skip.money, skip.science);
            foreach (var timed in _contexts.game.GetEntities(GameMatcher.Timer))
            {
                // ReplaceTimer keeps the timer's type and changes only its end tick.
                timed.ReplaceTimer(timed.timer.type, calculateNewAbsoluteTick(skip.seconds, timed.timer.expiresAt));
            }
            foreach (var timed in _contexts.economic.GetEntities(EconomicMatcher.Timer))
            {
                timed.ReplaceTimer(timed.timer.type, calculateNewAbsoluteTick(skip.seconds, timed.timer.expiresAt));
            }
            Debug.Log($"Skipped {skip.seconds:F0} s: money +{skip.money}, science +{skip.science}");
        }
    }
}

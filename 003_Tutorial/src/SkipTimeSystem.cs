using System.Collections.Generic;
using Entitas;
using UnityEngine;

public sealed class SkipTimeSystem : PlayerInputSystem
{
    private StaticDatabase _db;
    private EntityService _entityService;

    public SkipTimeSystem(Contexts contexts, Services services, StaticDatabase db) : base(contexts)
    {
        _db = db;
        _entityService = services.entity;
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
        return expiresAt - Settings.SecondsToTicks(secondsPassed);
    }

    /// <summary>Skipping time gives the money and science made in it, and brings the timers' ends closer by it.</summary>
    protected override void Execute(List<InputEntity> entities)
    {
        var economic = _contexts.economic;
        foreach (var e in entities)
        {
            var skip = e.skipTime;
            var money = economic.money.value + skip.money;
            economic.ReplaceMoney(money, EngNotation.Max(money, economic.money.maxValue));
            economic.ReplaceScience(economic.science.value + skip.science);
            foreach (var timed in _contexts.game.GetEntities(GameMatcher.Timer))
            {
                timed.ReplaceTimer(timed.timer.type, calculateNewAbsoluteTick(skip.seconds, timed.timer.expiresAt));
            }
            Debug.Log($"Skipped {skip.seconds:F0} s: money +{skip.money}, science +{skip.science}");
        }
    }
}

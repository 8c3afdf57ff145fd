/*
 * Starts a buildings boost the player asked for. The request's absolute expiry is turned back into
 * ticks remaining and then into seconds. Those seconds go to AddInputBuildingsBoost together with
 * the boost factor and the ads flag. SyncStats follows so that the stats include the boost.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public sealed class PlayerBuildingsBoostSystem : PlayerInputSystem
{
    StaticDatabase _db;
    EntityService _entityService;
    EconomicService _economicService;

    public PlayerBuildingsBoostSystem(Contexts contexts, Services services) : base(contexts)
    {
        _entityService = services.entity;
        _economicService = services.economic;
    }

    protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
    {
        return context.CreateCollector(InputMatcher.InputBuildingsBoost.Added());
    }

    protected override bool Filter(InputEntity entity) => entity.isExecuting;

    /// <summary>Every building's production grows by the boost until the tick asked for; then it returns (TimersSystem).</summary>
    protected override void Execute(List<InputEntity> entities)
    {
        foreach (var e in entities)
        {
            var boost = e.inputBuildingsBoost;
            // ConvertTimerFromExpiration gives the ticks left until expiresAt; the same conversion
            // is used when saving timers.
            float seconds = Settings.TicksToSeconds(EntityService.ConvertTimerFromExpiration(_contexts.game, boost.expiresAt));
            _economicService.AddInputBuildingsBoost(boost.boost, seconds, boost.ads);
            _economicService.SyncStats();
            Debug.Log($"Buildings boost x{boost.boost} for {seconds:F0} s");
        }
    }
}

/*
 * Applies the player's request to multiply the offices' production. Each executing request
 * multiplies the current multiplier and puts an Absolute timer on the multiplier entity. While
 * that entity has any timer, later requests are logged and dropped. After each change, SyncStats
 * rebuilds the stats so the new multiplier counts.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;

public sealed class PlayerApplyOfficesMultiplierSystem : PlayerInputSystem
{
    StaticDatabase _db;
    EntityService _entityService;
    EconomicService _economicService;

    public PlayerApplyOfficesMultiplierSystem(Contexts contexts, Services services) : base(contexts)
    {
        _entityService = services.entity;
        _economicService = services.economic;
    }

    protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
    {
        return context.CreateCollector(InputMatcher.InputApplyOfficesProductionMultiplier.Added());
    }

    protected override bool Filter(InputEntity entity) => entity.isExecuting;

    /// <summary>
    /// The offices' production multiplier grows by the value asked for; the next growth waits until the tick asked for
    /// (the cooldown).
    /// </summary>
    protected override void Execute(List<InputEntity> entities)
    {
        var economic = _contexts.economic;
        foreach (var e in entities)
        {
            var request = e.inputApplyOfficesProductionMultiplier;
            var multiplier = economic.officesProductionMultiplierEntity;
            // The presence of the timer is the whole cooldown check; its expiry tick is not
            // compared here.
            if (multiplier.hasTimer)
            {
                Debug.Log("The offices' upgrade is cooling down");
                continue;
            }

            // Growth is multiplicative: 1 applied ×2 twice gives 4, not 3.
            economic.ReplaceOfficesProductionMultiplier(economic.officesProductionMultiplier.multiplier * request.value);
            multiplier.ReplaceTimer(TimerType.Absolute, request.expiresAt);
            _economicService.SyncStats();
            Debug.Log($"Offices' production x{economic.officesProductionMultiplier.multiplier}");
        }
    }
}

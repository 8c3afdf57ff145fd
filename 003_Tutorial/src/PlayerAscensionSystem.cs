/*
 * Handles ascension requests from the input context. Filter accepts only entities marked
 * executing, and each one sets the game's ascension.
 */
using Entitas;
using System.Collections.Generic;
using UnityEngine;

public sealed class PlayerAscensionSystem : PlayerInputSystem
{
    StaticDatabase _db;
    EntityService _entityService;
    EconomicService _economicService;

    public PlayerAscensionSystem(Contexts contexts, Services services) : base(contexts)
    {
        _entityService = services.entity;
        _economicService = services.economic;
    }

    protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
    {
        return context.CreateCollector(InputMatcher.InputAscension.Added());
    }

    protected override bool Filter(InputEntity entity) => entity.isExecuting;

    /// <summary>The player ascends: the ascension rises to the value asked for, and its listeners hear of it.</summary>
    protected override void Execute(List<InputEntity> entities)
    {
        foreach (var e in entities)
        {
            // The value replaces the current one rather than adding to it, so when a batch holds
            // several requests, the last one wins.
            _contexts.game.ReplaceAscension(e.inputAscension.value);
            Debug.Log($"Ascension {e.inputAscension.value}");
        }
    }
}

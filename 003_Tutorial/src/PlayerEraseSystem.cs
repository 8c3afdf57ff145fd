/*
 * Removes buildings from the positions the player chose. For each executing request it takes, at
 * each position, the first entity that has a Building component and destroys it; positions without
 * a building are skipped. Destroying a building removes its Building component, which is one of
 * the events CalculateIncomeSystem watches, so the stats resync.
 */
using System.Collections.Generic;
using System.Linq;
using Entitas;
using UnityEngine;

public sealed class PlayerEraseSystem : PlayerInputSystem
{
    StaticDatabase _db;
    EntityService _entityService;
    EconomicService _economicService;

    IGroup<GameEntity> _events;

    public PlayerEraseSystem(Contexts contexts, Services services, StaticDatabase db) : base(contexts)
    {
        _db = db;
        _entityService = services.entity;
        _economicService = services.economic;
    }

    protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
    {
        return context.CreateCollector(InputMatcher.InputErase.Added());
    }

    protected override bool Filter(InputEntity entity) => entity.isExecuting;

    /// <summary>Takes the buildings off the requested cells.</summary>
    protected override void Execute(List<InputEntity> entities)
    {
        foreach (var e in entities)
        {
            foreach (var pos in e.inputErase.positions)
            {
                // A position can hold several entities, such as the cell and the building, so only
                // one with a Building component is taken.
                var building = _contexts.game.GetEntitiesWithPosition(pos).FirstOrDefault(b => b.hasBuilding);
                if (building == null) continue;
                Debug.Log($"Erased {building.building.id} at {pos}");
                building.Destroy();
            }
        }
    }

    /// <summary>
    /// Overrides the base Cleanup with nothing to do.
    /// </summary>
    public override void Cleanup()
    {
    }
}

/*
 * Answers refill taps: for each tapped cell it finds the building there, its database data and its
 * prototype, and hands a refill that the money covers to EntityService, marking the building with
 * a RefillEvent. The buildings refilled in this tick are kept in a list so that Cleanup can take
 * the event off them again.
 */
using System.Collections.Generic;
using System.Linq;
using Entitas;
using UnityEngine;

public sealed class PlayerRefillSystem : PlayerInputSystem
{
    private StaticDatabase _db;
    private EconomicService _economicService;
    private EntityService _entityService;
    private List<GameEntity> clickedBuildings;

    public PlayerRefillSystem(Contexts contexts, Services services, StaticDatabase db) : base(contexts)
    {
        _db = db;
        _entityService = services.entity;
        _economicService = services.economic;
    }

    protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
    {
        return context.CreateCollector(InputMatcher.InputRefill.Added());
    }

    protected override bool Filter(InputEntity entity)
    {
        return entity.hasInputRefill;
    }
    
    /// <summary>
    /// Refills the building on the tapped cell when it has a lifetime and the money pays for the refill: its lifetime
    /// starts again and the refill is told to its listeners.
    /// </summary>
    protected override void Execute(List<InputEntity> entities)
    {
        // A fresh list on each run, so Cleanup clears only the buildings of the latest Execute.
        clickedBuildings = new List<GameEntity>();
        foreach (var e in entities)
        {
            var building = _contexts.game.GetEntitiesWithPosition(e.inputRefill.pos).FirstOrDefault(b => b.hasBuilding);
            var data = building != null ? _db.buildings.FindById(building.building.id) : null;
            var proto = data != null ? _contexts.game.GetEntitiesWithBuildingProto(data.name).FirstOrDefault() : null;
            // Skips a cell with no building, a building without data or prototype, one whose
            // prototype has a lifetime of zero or less, or money below the data's cost; e.g. money
            // 90 against cost 100 refills nothing, while money 100 does.
            if (proto == null || proto.buildingProto.lifetimeSeconds <= 0 || _contexts.economic.money.value < data.cost)
            {
                Debug.Log($"Nothing at {e.inputRefill.pos} can be refilled");
                continue;
            }

            _entityService.RefillBuilding(building, data, proto.buildingProto, _contexts.economic.money);
            building.ReplaceRefillEvent(building);
            clickedBuildings.Add(building);
            Debug.Log($"Refilled {data.name} at {e.inputRefill.pos} for {data.cost}");
        }
    }

    /// <summary>The news of the refills has reached its listeners.</summary>
    public override void Cleanup()
    {
        foreach (var building in clickedBuildings ?? new List<GameEntity>())
            if (building.hasRefillEvent) building.RemoveRefillEvent();
    }
}

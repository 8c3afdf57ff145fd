/*
 * Places the buildings the player asked for. For each executing request it finds the building's
 * data and prototype, takes the total price for every position from money in one step, and then
 * creates one building per position. Each building goes on that cell's station with the
 * prototype's lifetime.
 */
using System.Collections.Generic;
using System.Linq;
using Entitas;
using UnityEngine;

public sealed class PlayerBuildSystem : PlayerInputSystem
{
    StaticDatabase _db;
    EntityService _entityService;
    EconomicService _economicService;

    public PlayerBuildSystem(Contexts contexts, Services services, StaticDatabase db) : base(contexts)
    {
        _db = db;
        _entityService = services.entity;
        _economicService = services.economic;
    }

    protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
    {
        return context.CreateCollector(InputMatcher.InputBuild.Added());
    }

    protected override bool Filter(InputEntity entity) => entity.isExecuting;

    /// <summary>Pays for the buildings and puts one on each requested cell of its station.</summary>
    protected override void Execute(List<InputEntity> entities)
    {
        var game = _contexts.game;
        var economic = _contexts.economic;
        foreach (var e in entities)
        {
            var build = e.inputBuild;
            var data = _db.buildings.FindById(build.id);
            var proto = game.GetEntitiesWithBuildingProto(build.id).FirstOrDefault();
            // An unknown id, or one without a prototype, skips the whole request, and nothing is
            // charged.
            if (data == null || proto == null) continue;

            var money = economic.money;
            // The price is the unit cost times the number of positions, so 3 positions at 100 take
            // 300. The highest money ever held is left unchanged.
            economic.ReplaceMoney(money.value - data.cost * build.positions.Count, money.maxValue);
            foreach (var pos in build.positions)
            {
                // Every requested position must hold a cell entity; First throws when none
                // matches.
                var cell = game.GetEntitiesWithPosition(pos).First(c => c.isCell);
                _entityService.CreateBuilding(data, proto.buildingProto, cell.position.stationId, pos, proto.buildingProto.lifetimeSeconds, data.size);
            }
            Debug.Log($"Built {build.positions.Count} {build.id} for {data.cost * build.positions.Count}");
        }
    }
}

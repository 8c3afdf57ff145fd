using Entitas;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public sealed class PlayerBuyStationSystem : PlayerInputSystem
{
    StaticDatabase _db;
    EntityService _entityService;

    public PlayerBuyStationSystem(Contexts contexts, Services services, StaticDatabase db) : base(contexts)
    {
        _db = db;
        _entityService = services.entity;
    }

    protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
    {
        return context.CreateCollector(InputMatcher.InputBuyStation.Added());
    }

    protected override bool Filter(InputEntity entity) => entity.isExecuting;

    /// <summary>
    /// Pays the station's price (nothing when it is given for free) and opens it: its obstacles stand and its cells
    /// take buildings. A station already open, or one the money does not pay for, stays as it is.
    /// </summary>
    protected override void Execute(List<InputEntity> entities)
    {
        var game = _contexts.game;
        var economic = _contexts.economic;
        foreach (var e in entities)
        {
            int id = e.inputBuyStation.stationId;
            var station = game.GetEntitiesWithStation(id).FirstOrDefault();
            var data = _db.stations.FindStation(id);
            var cost = e.inputBuyStation.forFree || data == null ? EngNotation.zero : data.cost;
            if (station == null || station.station.isPaid || economic.money.value < cost)
            {
                Debug.Log($"Station {id} can't be bought for {cost}");
                continue;
            }

            economic.ReplaceMoney(economic.money.value - cost, economic.money.maxValue);
            _entityService.OpenStation(station);
            Debug.Log($"Bought station {id} for {cost}");
        }
    }
}

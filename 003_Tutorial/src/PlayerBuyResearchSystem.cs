/*
 * Buys researches. Each request carries the research's data. The system picks the currency, checks
 * that the research is not owned yet and that the balance covers the cost, and then deducts the
 * cost and creates the research entity. Finally it marks the prototype of every listed building as
 * unlocked, keeping the prototype's other fields.
 */
using System.Collections.Generic;
using System.Linq;
using Entitas;
using UnityEngine;

public sealed class PlayerBuyResearchSystem : PlayerInputSystem
{
    StaticDatabase _db;
    EntityService _entityService;

    public PlayerBuyResearchSystem(Contexts contexts, Services services, StaticDatabase db) : base(contexts)
    {
        _db = db;
        _entityService = services.entity;
    }

    protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
    {
        return context.CreateCollector(InputMatcher.InputBuyResearch.Added());
    }

    protected override bool Filter(InputEntity entity) => entity.isExecuting;

    /// <summary>
    /// Pays the research's cost in its currency (money, or science) and adds the research: the buildings it names are
    /// unlocked. A research already bought, or one the player can't pay for, is not bought.
    /// </summary>
    protected override void Execute(List<InputEntity> entities)
    {
        var game = _contexts.game;
        var economic = _contexts.economic;
        foreach (var e in entities)
        {
            var data = e.inputBuyResearch.data;
            // Currency.Research pays from science; every other currency pays from money.
            var science = data.currency == Currency.Research;
            var have = science ? economic.science.value : economic.money.value;
            // A cost equal to the balance is accepted: 50 paid from 50 leaves 0. Owning any
            // research entity with this id blocks the purchase.
            if (game.GetEntitiesWithResearch(data.Id).Count > 0 || have < data.cost)
            {
                Debug.Log($"Research {data.Id} can't be bought for {data.cost}");
                continue;
            }

            // Paying with money leaves the highest money ever held untouched.
            if (science) economic.ReplaceScience(have - data.cost);
            else economic.ReplaceMoney(have - data.cost, economic.money.maxValue);
            _entityService.CreateResearch(data.Id);
            // Each building name is mapped to its prototype entities; a name without a prototype
            // adds nothing.
            foreach (var proto in data.buildings.SelectMany(game.GetEntitiesWithBuildingProto).ToList())
            {
                var p = proto.buildingProto;
                // Only the second argument, the unlocked flag, changes; the id, lifetime, visual
                // level and production are passed back as they were.
                proto.ReplaceBuildingProto(p.id, true, p.lifetimeSeconds, p.visualUpgradeLevel, p.production);
            }
            Debug.Log($"Researched {data.Id} for {data.cost}: {string.Join(", ", data.buildings)} unlocked");
        }
    }
}

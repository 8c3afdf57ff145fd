using System.Collections.Generic;
using System.Linq;
using Entitas;
using UnityEngine;

public sealed class PlayerBuyUpgradeSystem : PlayerInputSystem
{
    StaticDatabase _db;
    EntityService _entityService;
    EconomicService _economicService;

    public PlayerBuyUpgradeSystem(Contexts contexts, Services services, StaticDatabase db) : base(contexts)
    {
        _db = db;
        _entityService = services.entity;
        _economicService = services.economic;
    }

    protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
    {
        return context.CreateCollector(InputMatcher.InputBuyUpgrade.Added());
    }

    protected override bool Filter(InputEntity entity) => entity.isExecuting;

    /// <summary>
    /// Pays the upgrade's cost at its next level and raises its level: the prototypes of its buildings take the new
    /// level. An upgrade at its last level, or one the money does not pay for, is not bought.
    /// </summary>
    protected override void Execute(List<InputEntity> entities)
    {
        var economic = _contexts.economic;
        foreach (var e in entities)
        {
            var data = e.inputBuyUpgrade.data;
            var upgrade = _contexts.game.GetEntitiesWithUpgrade(data.Id).FirstOrDefault();
            int level = upgrade != null ? upgrade.upgrade.level : 0;
            var cost = data.GetModifiedCost(level);
            if (level >= data.maxLevel || economic.money.value < cost)
            {
                Debug.Log($"Upgrade {data.Id} to level {level + 1} can't be bought for {cost}");
                continue;
            }

            economic.ReplaceMoney(economic.money.value - cost, economic.money.maxValue);
            if (upgrade == null) _entityService.CreateUpgrade(data.Id, level + 1);
            else upgrade.ReplaceUpgrade(data.Id, level + 1);
            _entityService.ApplyUpgrade(data, level + 1);
            Debug.Log($"Upgraded {data.Id} to level {level + 1} for {cost}");
        }
    }
}

/*
 * Feeds the base resource check with the money cost of the upgrade named by upgradeType, priced at
 * the level its entity currently holds. The currency is always Money. If no upgrade entity
 * matches, the upgrade does not apply to building, or the database has no data, the cost stays
 * default.
 */
using Entitas;
using System.Linq;

namespace Tutorial
{
    using System;

    [Serializable]
    public class UpgradeCostCondition : PlayerHasResourceCondition
    {
        public string building;
        public UpgradeType upgradeType;

        public override EngNotation GetMoney()
        {
            EngNotation notation = default;

            // Reads the shared contexts rather than the ones passed to Check, and uses only the
            // first matching upgrade.
            var entity = Contexts.sharedInstance.game.GetEntities(GameMatcher.AllOf(GameMatcher.Upgrade))
                .FirstOrDefault(b => b.upgrade.id == upgradeType.ToString());

            if (entity != null && UpgradeCondition.AppliesTo(entity.upgrade.id, building))
            {
                UpgradeData data = FSM.instance != null ? FSM.instance.database.upgrades.FindUpgrade(entity.upgrade.id) : null;
                if (data != null)
                    notation = data.GetModifiedCost(entity.upgrade.level);
            }
            return notation;
        }

        public override Currency GetCurrency()
        {
            return Currency.Money;
        }
    }
}

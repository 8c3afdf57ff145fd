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
            EngNotation notation = null;

            var entity = Contexts.sharedInstance.game.GetEntities(GameMatcher.AllOf(GameMatcher.Upgrade, GameMatcher.Price))
                .SingleOrDefault(b => b.item.value == building);

            if (entity != null && entity.hasToolUpgrade)
            {
                if (upgradeType == UpgradeType.UPGRADE_BUILDING)
                    notation = entity.price.value;
            }
            return notation;
        }

        public override Currency GetCurrency()
        {
            return Currency.Money;
        }
    }
}

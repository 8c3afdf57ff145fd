/*
 * Answers true when an upgrade entity whose id equals the name of upgradeType has a level above
 * zero and the database lists building as a target of that upgrade. AppliesTo holds the database
 * test, which UpgradeCostCondition shares. Start puts an upgrade listener on a new game entity.
 * OnAnyUpgrade calls Perform on the tutor when the event's id equals building or any upgrade
 * entity carries that id. End detaches the listener.
 */
using Entitas;
using UnityEngine;
using System;
using System.Linq;

namespace Tutorial
{
    [Serializable]
    public class UpgradeCondition : Condition, IAnyUpgradeListener
    {
        public string building;
        public UpgradeType upgradeType;
        private GameEntity _listener;
        private IConditionTutor _conditionTutor;

        public override bool Check(Contexts contexts)
        {
            // Only the first matching upgrade is tested. A level of 0 does not match, so such an
            // upgrade is treated as not bought.
            GameEntity entity = contexts.game.GetEntities(GameMatcher.Upgrade)
                .FirstOrDefault(b => b.upgrade.id == upgradeType.ToString() && b.upgrade.level > 0);

            if (entity != null)
            {
                // The upgrade of this kind must be one that applies to the building.
                if (!AppliesTo(entity.upgrade.id, building))
                    return false;

                return true;
            }

            return false;
        }

        /// <summary>
        /// Whether the upgrade with this id works on the building, by the static database.
        /// </summary>
        public static bool AppliesTo(string upgradeId, string building)
        {
            UpgradeData data = FSM.instance != null ? FSM.instance.database.upgrades.FindUpgrade(upgradeId) : null;
            // With no FSM instance, an unknown upgrade id or no building list, the upgrade applies
            // to nothing.
            if (data == null || data.buildings == null)
            {
                return false;
            }

            // An empty or null building accepts any building. Example: with buildings listing "A",
            // building "A" passes, "B" fails and "" passes.
            return string.IsNullOrEmpty(building) || data.buildings.Contains(building);
        }

        private string GetId()
        {
            return building;
        }

        public override void Start(Contexts contexts, IConditionTutor tutor)
        {
            _conditionTutor = tutor;

            _listener = contexts.game.CreateEntity();
            _listener.AddAnyUpgradeListener(this);
        }

        public override void End(Contexts contexts)
        {
            if (_listener == null)
                return;

            _listener.RemoveAnyUpgradeListener(this);
            _listener = null;
        }

        public void OnAnyUpgrade(GameEntity entity, string id, int level)
        {
            var matcher = GameMatcher.AllOf(GameMatcher.Upgrade);
            var entities = Contexts.sharedInstance.game.GetEntities(matcher);

            // GetId returns building, so the event's upgrade id is compared with a building name
            // here.
            if (GetId() == id)
            {
                // Start must have run first, because _conditionTutor is used here without a null
                // check.
                _conditionTutor.Perform(Contexts.sharedInstance);
            }
            else
            {
                // Looks for any upgrade entity that carries the reported id, using the query taken
                // above.
                GameEntity upgraded = entities.FirstOrDefault(b => b.upgrade.id == id);

                if (upgraded != null)
                {
                    _conditionTutor.Perform(Contexts.sharedInstance);
                }
            }
        }
    }
}

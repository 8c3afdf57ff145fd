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
            GameEntity entity = contexts.game.GetEntities(GameMatcher.AllOf(GameMatcher.Upgrade, GameMatcher.ItemValue))
                .SingleOrDefault(b => b.item.value == building);

            if (entity != null)
            {
                if (upgradeType == UpgradeType.UPGRADE_EQUIPMENT)
                {
                    if (!entity.hasToolUpgrade)
                        return false;

                    try
                    {
                        entity = contexts.game.GetEntities(GameMatcher.Upgrade)
                            .SingleOrDefault(b => b.id.value == entity.toolUpgrade.targetUpgradeItem);
                    }
                    catch
                    {
                        return false;
                    }

                    if (entity == null)
                        return false;
                }

                return true;
            }

            return false;
        }

        private string GetId()
        {
            return building;
        }

        public override void Start(Contexts contexts, IConditionTutor tutor)
        {
            _conditionTutor = tutor;

            _listener = contexts.game.CreateEntity();
            _listener.AddUpgradeListener(this);
        }

        public override void End(Contexts contexts)
        {
            if (_listener == null)
                return;

            _listener.RemoveUpgradeListener(this);
            _listener = null;
        }

        public void OnAnyUpgrade(GameEntity entity, string id, int level)
        {
            var matcher = GameMatcher.AllOf(GameMatcher.Upgrade).AnyOf(GameMatcher.Id);
            var entities = Contexts.sharedInstance.game.GetEntities(matcher);

            if (GetId() == id)
            {
                _conditionTutor.Perform(Contexts.sharedInstance);
            }
            else
            {
                GameEntity clientEssence = entities.SingleOrDefault(b => b.id.value == id);

                if (clientEssence != null)
                {
                    _conditionTutor.Perform(Contexts.sharedInstance);
                }
            }
        }
    }
}

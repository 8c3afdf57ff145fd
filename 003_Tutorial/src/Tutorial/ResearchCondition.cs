using Entitas;
using UnityEngine;
using System;
using System.Linq;

namespace Tutorial
{
    [Serializable]
    public class ResearchCondition : Condition, IAnyResearchListener
    {
        public string researchType;
        private GameEntity _listener;
        private IConditionTutor _conditionTutor;

        public override bool Check(Contexts contexts)
        {
            GameEntity entity = contexts.game.GetEntities(GameMatcher.AllOf(GameMatcher.Item, GameMatcher.ItemValue))
                .SingleOrDefault(b => b.item.value == researchType);

            if (entity != null)
            {
                return true;
            }

            return false;
        }

        private string GetId()
        {
            return researchType;
        }

        public override void Start(Contexts contexts, IConditionTutor tutor)
        {
            _conditionTutor = tutor;

            _listener = contexts.game.CreateEntity();
            _listener.AddResearchListener(this);
        }

        public override void End(Contexts contexts)
        {
            if (_listener == null)
                return;

            _listener.RemoveResearchListener(this);
            _listener = null;
        }

        public void OnAnyResearch(GameEntity entity, string id)
        {
        }
    }
}

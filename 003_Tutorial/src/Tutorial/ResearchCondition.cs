/*
 * Answers true when a research entity whose id equals researchType exists in the game context.
 * Start puts a research listener on a new game entity. OnAnyResearch only notifies the tutor when
 * the reported id matches, leaving the tutor to call Check. End detaches the listener.
 */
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
            // Only existence matters: FirstOrDefault accepts duplicates and ignores any other
            // research state.
            GameEntity entity = contexts.game.GetEntities(GameMatcher.Research)
                .FirstOrDefault(b => b.research.id == researchType);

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
            _listener.AddAnyResearchListener(this);
        }

        public override void End(Contexts contexts)
        {
            if (_listener == null)
                return;

            _listener.RemoveAnyResearchListener(this);
            _listener = null;
        }

        public void OnAnyResearch(GameEntity entity, string id)
        {
            // Events for other research ids are dropped without notifying.
            if (id == GetId())
                _conditionTutor?.NotifyChanged();
        }
    }
}

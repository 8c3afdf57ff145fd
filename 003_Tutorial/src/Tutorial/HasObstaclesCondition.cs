/*
 * Answers true while at least one obstacle entity in the game context has its obstacle flagged
 * active. It queries this afresh on each Check and attaches no listener, so Start and End do
 * nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Entitas;

namespace Tutorial
{
    [Serializable]
    public class HasObstaclesCondition : Condition
    {
        protected IConditionTutor ConditionTutor;

        public override bool Check(Contexts contexts)
        {
            List<GameEntity> list = contexts.game.GetEntities(GameMatcher.Obstacle).ToList();

            List<GameEntity> activeObstacles = list.Where(ge => ge.obstacle.isActive).ToList();

            if (activeObstacles.Count > 0)
                return true;

            return false;
        }

        public override void Start(Contexts contexts, IConditionTutor tutor)
        {
        }

        public override void End(Contexts contexts)
        {
        }
    }
}

/*
 * Answers true once the stage stored on the single Tutorial entity has reached stage. It attaches
 * no listener, so it is read afresh on each Check and Start and End do nothing.
 */
using Entitas;
using UnityEngine;
using System;

namespace Tutorial
{
    [Serializable]
    public class TutorialStageCondition : Condition
    {
        public int stage;

        public override bool Check(Contexts contexts)
        {
            int contextsTutorStage =
                contexts.game.GetEntities(GameMatcher.AllOf(GameMatcher.Tutorial))
                    .SingleEntity()
                    .tutorial.stage;

            // Example: with the stored stage at 3, a stage field of 2 or 3 gives true and 4 gives
            // false.
            if (contextsTutorStage >= stage)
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

using System;

namespace Tutorial
{
    [Serializable]
    public abstract class Condition
    {
        public bool negation;
        public abstract bool Check(Contexts contexts);
        /// <summary>
        /// Start receives the tutor so a condition can call CheckNextStageTriggers later.
        /// </summary>
        public abstract void Start(Contexts contexts, IConditionTutor tutor);
        public abstract void End(Contexts contexts);
    }

    public interface IConditionTutor
    {
        void CheckNextStageTriggers();
        /// <summary>
        /// A condition's game state changed: the tutor checks its stages again.
        /// </summary>
        void NotifyChanged();
        /// <summary>
        /// A condition holds now: the tutor checks its stages again (ignored while it is checking).
        /// </summary>
        void Perform(Contexts contexts);
    }
}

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
    }
}

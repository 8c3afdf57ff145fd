using System;
using Scripts;
using Scripts.UI.GUI.Tutorial;
using UnityEngine;

namespace Tutorial {
    /// <summary>
    /// Runs the tutorial one stage at a time. meta.tutorial.current is the index of the current
    /// stage in tutorialData.Data.array, and every stage lookup here depends on it being in range.
    /// </summary>
    public class Tutor : IConditionTutor, IStepTutor {
        private bool            debug                   = false;
        public Action           OnTutorialUpdate        = null;
        public Action           OnTutorialWindowClose   { get; set; }
        public Sequence         sequence                = null;
        private Contexts        _contexts               = null;
        private string          logColor                = "white";

        public void Init(Contexts contexts) {
            _contexts               = contexts;
        }

        public void Deinit() {
            if (sequence != null)
                CancelCurrentSequence();
        }

        /// <summary>
        /// Ends the current step before loading the next one, so two steps never run at once. When
        /// no step is left, the sequence counts as completed.
        /// </summary>
        public void NextStep() {
            var current             = sequence.stepsController.step;
            current.End(_contexts);
            sequence.stepsController.Load();
            var next                = sequence.stepsController.step;
            if (next != null)
                next.Start(_contexts, this);
            else
                CompleteCurrentSequence();
        }

        /// <summary>
        /// Only completion triggers are checked here. Cancel triggers are handled in CheckSequence.
        /// </summary>
        public void CheckNextStageTriggers() {
            var currentStageData    = _contexts.game.tutorialData.Data.array[_contexts.meta.tutorial.current];
            var canCompleteStage    = CheckTriggers(currentStageData.completeTriggersAnd);
            Log("canComplete: "+canCompleteStage);
            if (canCompleteStage)
                CheckNextStage();
        }
        
        void CheckNextStage() {
            TutorialStageData currentStageData  = _contexts.game.tutorialData.Data.array[_contexts.meta.tutorial.current];
            TutorialStageData nextStageData     = GetNextStage();
            // A null stage entry cancels, which runs sequence.End. Otherwise the sequence
            // completes, which does not call End.
            if (sequence != null) {
                if (currentStageData == null)
                    CancelCurrentSequence();
                else
                    CompleteCurrentSequence();
            }
            // The next stage starts only if its start triggers hold now. Otherwise no sequence
            // runs until a later check succeeds.
            if (nextStageData != null && CheckTriggers(nextStageData.startTriggersAnd))
                PrepareNextSequence(nextStageData, _contexts.meta.tutorial.current+1);
        }

        TutorialStageData GetNextStage() {
            // Returns null when the array is missing or current is the last index. For example,
            // with Length 5 and current 4 there is no next stage.
            if (_contexts.game.tutorialData.Data.array == null || _contexts.meta.tutorial.current >= _contexts.game.tutorialData.Data.array.Length-1) {
                Log($"GetNextStage: null");
                return null;
            }
            else {
                Log($"GetNextStage: {_contexts.game.tutorialData.Data.array[_contexts.meta.tutorial.current+1].description}");
                return _contexts.game.tutorialData.Data.array[_contexts.meta.tutorial.current+1];
            }
        }

        /// <summary>
        /// Sets current before Prepare, and Prepare sets it again from the stage's own array
        /// position. The first step is loaded and started at once, so a stage must have at least
        /// one step.
        /// </summary>
        void PrepareNextSequence(TutorialStageData data, int stage) {
            _contexts.meta.tutorial.current         = stage;
            sequence                                = new Sequence();
            sequence.desc                           = $"Sequence[{stage}] {data.description}";
            data.Prepare(_contexts, this);
            sequence.onCheck                        = CheckSequence;
            sequence.stepsController.Load();
            var step                                = sequence.stepsController.step;
            step.Start(_contexts, this);
            Log($"@@@ PrepareNextSequence({stage}) Data Start: {data.description}; Step Start: {sequence.stepsController.step.GetType()}({sequence.stepsController.current})");
        }

        /// <summary>
        /// Cancel triggers are checked before complete triggers. A stage that meets both is
        /// cancelled, not completed.
        /// </summary>
        void CheckSequence(Sequence sequence) {
            if (sequence == null) {
                Log($"#### {sequence} sequence is NULL #####");
                return;
            }
            var stage                               = _contexts.game.tutorialData.Data.array[_contexts.meta.tutorial.current];
            if (stage == null) {
                Log($"#### {sequence} DATA is NULL #####");
                return;
            }
            else {
                Log($"<<<<<---- TUTORIAL {sequence.desc} | {stage.description} CHECKING ---->>>>>");
            }
            var canCancel                           = CheckTriggers(stage.cancelTriggersAnd);
            if (canCancel) {
                CancelCurrentSequence();
                var next                            = GetNextStage();
                // After a cancel the next stage may start straight away. If its start triggers
                // fail, the tutorial stays idle.
                if (next != null && CheckTriggers(next.startTriggersAnd)) {
                    PrepareNextSequence(next, _contexts.meta.tutorial.current+1);
                    return;
                }
                return;
            }
            var canComplete                         = CheckTriggers(stage.completeTriggersAnd);
            Log($"canComplete: {canComplete}");
            if (canComplete)
                CompleteCurrentSequence();
        }

        /// <summary>
        /// Requires an active sequence. It clears onCheck first so the ending sequence cannot call
        /// back into CheckSequence.
        /// </summary>
        void CancelCurrentSequence() {
            var stage       = _contexts.game.tutorialData.Data.array[_contexts.meta.tutorial.current];
            sequence.onCheck= null;
            sequence.End(_contexts);
            sequence        = null;
            OnTutorialUpdate?.Invoke();
            Log($"XXX STAGE CANCELLED: {stage.description} XXX");
        }

        /// <summary>
        /// Unlike cancel, this does not call sequence.End. Steps call it directly and still require
        /// a non-null sequence.
        /// </summary>
        public void CompleteCurrentSequence() {
            var stage       = _contexts.game.tutorialData.Data.array[_contexts.meta.tutorial.current];
            sequence.onCheck= null;
            sequence        = null;
            OnTutorialUpdate?.Invoke();
            Log($"XXX STAGE COMPLETED: {stage.description} XXX");
        }

        void Log(string log) {
            if (debug)
                Debug.Log($"<size=16><color={logColor}>{log}</color></size>");
        }
        
        public bool IsSequenceActive() {
            return sequence != null;
        }

        /// <summary>
        /// Returns true if any one conjunction holds. A null or empty set returns defaultValue,
        /// which is false unless the caller passes otherwise.
        /// </summary>
        bool CheckTriggers(TriggerDisjunction triggersDisjunction, bool defaultValue = false) {
            if (triggersDisjunction.conjunctions != null && triggersDisjunction.conjunctions.Length > 0) {
                foreach (var conjunction in triggersDisjunction.conjunctions) {
                    if (CheckTriggersConjunction(conjunction))
                        return true;
                }
            }
            return defaultValue;
        }

        /// <summary>
        /// A conjunction with no triggers, or one never initialised, counts as false, not as
        /// trivially true.
        /// </summary>
        bool CheckTriggersConjunction(TriggerConjunction conjunction) {
            var triggers = conjunction.GetTriggers();
            if (triggers != null && triggers.Count > 0) {
                foreach (var trigger in triggers) {
                    if (!trigger.Check())
                        return false;
                }
                return true;
            }
            return false;
        }
    }
}

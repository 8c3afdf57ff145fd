using System;
using System.Collections.Generic;
using UnityEngine;

namespace Tutorial {
    /// <summary>
    /// Runs the tutorial one stage at a time. game.tutorial.stage is the index of the current
    /// stage in the TutorialDB's data.array, and every stage lookup here depends on it being in range.
    /// </summary>
    public class Tutor : IConditionTutor, IStepTutor {
        private bool            debug                   = false;
        public Action           OnTutorialUpdate        = null;
        public Action           OnTutorialWindowClose   { get; set; }
        public Sequence         sequence                = null;
        private Contexts        _contexts               = null;
        private string          logColor                = "white";
        private readonly List<Condition> _listening     = new List<Condition>();
        private bool            _checking               = false;
        private int             _stage                  = -1;
        private bool            _changed                = false;
        private bool            _restart                = false;
        private Step            _next                   = null;
        private GameStatesTicker _ticker                = null;

        /// <summary>
        /// The tutorial's stages, from the static database of the current profile.
        /// </summary>
        TutorialData Data => FSM.instance.database.tutorial.data;

        /// <summary>
        /// Starts the tutorial: takes the stage from the game context (the saved one; -1, before the
        /// first stage, when there is none), listens to the triggers that can move it on, runs the
        /// saved stage again when it is not complete yet, else checks for the next one. Without
        /// tutorial data it does nothing.
        /// </summary>
        public void Start(Contexts contexts) {
            Init(contexts);
            if (Data == null || Data.array == null || Data.array.Length == 0)
                return;
            if (_ticker == null && FSM.instance != null) {
                _ticker = FSM.instance.GetComponent<GameStatesTicker>();
                _ticker.OnUpdate += Update;
            }
            if (!_contexts.game.hasTutorial)
                _contexts.game.SetTutorial(-1);
            var stage = _stage = _contexts.game.tutorial.stage;
            Listen(stage);
            if (stage >= Data.array.Length) {
                return;
            }
            var resume = false;
            _checking = true;
            try {
                // A saved stage that was cancelled is not run again.
                resume = stage >= 0 && !CheckTriggers(Data.array[stage].completeTriggersAnd)
                    && !CheckTriggers(Data.array[stage].cancelTriggersAnd);
            }
            finally {
                _checking = false;
            }
            if (resume) {
                PrepareNextSequence(Data.array[stage], stage);
                return;
            }
            CheckStages();
        }

        /// <summary>
        /// A condition's game state changed: the tutor checks its stages again on its next update,
        /// after the world's events of this frame are dispatched (a check ends and starts conditions and
        /// steps, whose listeners must not go while an event is being sent). A change reported while the
        /// tutor checks is dropped.
        /// </summary>
        public void NotifyChanged() {
            if (!_checking)
                _changed = true;
        }

        /// <summary>
        /// Runs what the world's events asked for this frame: a new stage set from outside, the step
        /// that is done, a check of the stages.
        /// </summary>
        void Update() {
            if (_contexts == null)
                return;
            if (_restart) {
                _restart = false;
                _next = null;
                OnTutorialWindowClose = null;
                if (sequence != null)
                    CancelCurrentSequence();
                Start(_contexts);
            }
            var next = _next;
            _next = null;
            if (next != null && sequence != null && sequence.stepsController.step == next)
                MoveToNextStep();
            if (_changed) {
                _changed = false;
                CheckStages();
            }
        }

        /// <summary>
        /// The Tutorial component changed (TutorialState hears it). When the stage was set from outside
        /// the tutor (the menu's reset to -1, the cheat that completes the tutorial), on its next update
        /// the running stage is cancelled and the tutorial goes on from the new stage.
        /// </summary>
        public void OnTutorial(GameEntity entity, int stage) {
            if (stage != _stage)
                _restart = true;
        }

        /// <summary>
        /// Re-checks after a condition's game state changed: a running stage may be cancelled or
        /// completed; with none running, the next stage may start (the first one while the stage
        /// is -1). A check started while another runs is dropped, and nothing moves on while a
        /// window of the tutorial is open.
        /// </summary>
        void CheckStages() {
            if (_checking || OnTutorialWindowClose != null || _contexts == null || Data == null || Data.array == null || !_contexts.game.hasTutorial
                || _contexts.game.tutorial.stage >= Data.array.Length)
                return;
            _changed = false;
            _checking = true;
            try {
                if (sequence != null)
                    sequence.onCheck?.Invoke(sequence);
                if (sequence == null) {
                    if (_contexts.game.tutorial.stage >= 0)
                        CheckCurrentStageTriggers();
                    else {
                        var first = GetNextStage();
                        if (first != null && CheckTriggers(first.startTriggersAnd))
                            PrepareNextSequence(first, 0);
                    }
                }
            }
            finally {
                _checking = false;
            }
        }

        public void Perform(Contexts contexts) {
            NotifyChanged();
        }

        /// <summary>
        /// Shows the running step's hint on the game state now on screen; a state that can show
        /// tutorial hints calls it when it is entered or resumed.
        /// </summary>
        public void ShowCurrentStep() {
            if (sequence != null && sequence.stepsController.step != null)
                sequence.Start(_contexts, this);
        }

        /// <summary>
        /// Listens to the triggers that can move the tutorial on from this stage: its complete and
        /// cancel triggers and the next stage's start triggers. Stops the ones listened to before.
        /// </summary>
        void Listen(int stage) {
            foreach (var condition in _listening)
                condition.End(_contexts);
            _listening.Clear();
            var array = Data != null ? Data.array : null;
            if (array == null)
                return;
            if (stage >= 0 && stage < array.Length && array[stage] != null) {
                Collect(array[stage].completeTriggersAnd);
                Collect(array[stage].cancelTriggersAnd);
            }
            if (stage + 1 >= 0 && stage + 1 < array.Length && array[stage + 1] != null)
                Collect(array[stage + 1].startTriggersAnd);
            foreach (var condition in _listening)
                condition.Start(_contexts, this);
        }

        void Collect(TriggerDisjunction triggers) {
            if (triggers == null || triggers.conjunctions == null)
                return;
            foreach (var conjunction in triggers.conjunctions) {
                var list = conjunction != null ? conjunction.GetTriggers() : null;
                if (list != null)
                    _listening.AddRange(list);
            }
        }

        /// <summary>
        /// The running stage's triggers hold: its current step stops and takes its hint off the
        /// screen, then the sequence completes.
        /// </summary>
        void FinishCurrentSequence() {
            var current = sequence.stepsController.step;
            if (current != null) {
                current.End(_contexts);
                Hide(current);
            }
            CompleteCurrentSequence();
        }

        /// <summary>
        /// Takes a step's hint off the screen now shown and off the map, whose hints stay up while a
        /// window or list is open over it.
        /// </summary>
        public static void Hide(Step step) {
            var map = FSM.instance != null ? FSM.instance.GetState<MapState>() : null;
            step.Show(Step.TutorialScreen, null, false);
            if (map != null && map != Step.TutorialScreen)
                step.Show(map, null, false);
        }

        public void Init(Contexts contexts) {
            _contexts               = contexts;
        }

        public void Deinit() {
            if (sequence != null)
                CancelCurrentSequence();
            Listen(int.MinValue);
            OnTutorialWindowClose = null;
            if (_ticker != null)
                _ticker.OnUpdate -= Update;
            _ticker = null;
            _contexts = null;
        }

        /// <summary>
        /// The running step is done: the tutor moves on to the next step on its next update.
        /// </summary>
        public void NextStep() {
            if (sequence != null)
                _next = sequence.stepsController.step;
        }

        /// <summary>
        /// Ends the current step before loading the next one, so two steps never run at once. When
        /// no step is left, the sequence counts as completed.
        /// </summary>
        void MoveToNextStep() {
            if (sequence == null)
                return;
            var running             = sequence;
            var current             = sequence.stepsController.step;
            current.End(_contexts);
            Hide(current);
            sequence.stepsController.Load();
            var next                = sequence.stepsController.step;
            if (next != null)
                next.Start(_contexts, this);
            else
                CompleteCurrentSequence();
            if (next != null)
                running.Start(_contexts, this);
            else
                CheckStages();
        }

        /// <summary>
        /// Only completion triggers are checked here. Cancel triggers are handled in CheckSequence.
        /// </summary>
        public void CheckNextStageTriggers() {
            if (_checking || _contexts == null || Data == null || !_contexts.game.hasTutorial || _contexts.game.tutorial.stage < 0)
                return;
            _checking = true;
            try {
                CheckCurrentStageTriggers();
            }
            finally {
                _checking = false;
            }
        }

        void CheckCurrentStageTriggers() {
            var currentStageData    = Data.array[_contexts.game.tutorial.stage];
            var canCompleteStage    = CheckTriggers(currentStageData.completeTriggersAnd);
            Log("canComplete: "+canCompleteStage);
            if (canCompleteStage)
                CheckNextStage();
        }
        
        void CheckNextStage() {
            TutorialStageData currentStageData  = Data.array[_contexts.game.tutorial.stage];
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
            // After the last stage the tutorial is finished.
            if (nextStageData != null && CheckTriggers(nextStageData.startTriggersAnd))
                PrepareNextSequence(nextStageData, _contexts.game.tutorial.stage+1);
            else if (nextStageData == null)
                Finish();
        }

        /// <summary>
        /// The last stage has ended: the stage moves past it, so the tutorial does not start again.
        /// </summary>
        void Finish() {
            _stage = Data.array.Length;
            _contexts.game.ReplaceTutorial(_stage);
            Listen(_stage);
        }

        TutorialStageData GetNextStage() {
            // Returns null when the array is missing or current is the last index. For example,
            // with Length 5 and current 4 there is no next stage.
            if (Data.array == null || _contexts.game.tutorial.stage >= Data.array.Length-1) {
                Log($"GetNextStage: null");
                return null;
            }
            else {
                Log($"GetNextStage: {Data.array[_contexts.game.tutorial.stage+1].description}");
                return Data.array[_contexts.game.tutorial.stage+1];
            }
        }

        /// <summary>
        /// Sets current before Prepare, and Prepare sets it again from the stage's own array
        /// position. The first step is loaded and started at once, so a stage must have at least
        /// one step.
        /// </summary>
        void PrepareNextSequence(TutorialStageData data, int stage) {
            _stage                                  = stage;
            _contexts.game.ReplaceTutorial(stage);
            sequence                                = new Sequence();
            sequence.data                           = data;
            sequence.stage                          = stage;
            sequence.step                           = -1;
            sequence.state                          = SequenceState.Active;
            sequence.desc                           = $"Sequence[{stage}] {data.description}";
            data.Prepare(_contexts, this);
            sequence.Prepare(_contexts, this);
            data.Start(_contexts, this);
            Listen(stage);
            sequence.onCheck                        = CheckSequence;
            sequence.stepsController.Load();
            var running                             = sequence;
            var step                                = sequence.stepsController.step;
            step.Start(_contexts, this);
            running.Start(_contexts, this);
            Log($"@@@ PrepareNextSequence({stage}) Data Start: {data.description}; Step Start: {step.GetType()}({running.stepsController.current})");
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
            var stage                               = Data.array[_contexts.game.tutorial.stage];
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
                    PrepareNextSequence(next, _contexts.game.tutorial.stage+1);
                    return;
                }
                if (next == null)
                    Finish();
                return;
            }
            var canComplete                         = CheckTriggers(stage.completeTriggersAnd);
            Log($"canComplete: {canComplete}");
            if (canComplete)
                FinishCurrentSequence();
        }

        /// <summary>
        /// Requires an active sequence. It clears onCheck first so the ending sequence cannot call
        /// back into CheckSequence.
        /// </summary>
        void CancelCurrentSequence() {
            var stage       = sequence.data;
            sequence.onCheck= null;
            sequence.state  = SequenceState.Canceled;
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
            var stage       = Data.array[_contexts.game.tutorial.stage];
            sequence.onCheck= null;
            sequence.state  = SequenceState.StageCompleted;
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
                    if (trigger.Check(_contexts) == trigger.negation)
                        return false;
                }
                return true;
            }
            return false;
        }
    }
}

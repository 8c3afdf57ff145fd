/*
 * One tutorial stage: three groups of triggers that start, complete and cancel it, and its steps.
 * Init rebuilds each trigger group and builds every conjunction's condition list; the tutor later
 * calls Prepare, which records this stage in the game's Tutorial component and loads the step
 * texts for the current language, and then Start.
 */
using System;
using UnityEngine;

namespace Tutorial {
    [System.Serializable]
    public class TutorialStageData {
        public string               description                 = "label";
        public TriggerDisjunction   startTriggersAnd            = null;
        public TriggerDisjunction   completeTriggersAnd         = null;
        public TriggerDisjunction   cancelTriggersAnd           = null;
        public TutorialSteps        steps                       = null;
        /// <summary>
        /// Private and not marked for serialization, so Unity does not save it and it starts false
        /// on load.
        /// </summary>
        private bool                _started                    = false;

        public void Init() {
            // Each group is rebuilt from its own logic and conjunctions, so all three must be set
            // before Init or reading their fields throws.
            startTriggersAnd        = new TriggerDisjunction(startTriggersAnd.conjunctionLogic, startTriggersAnd.conjunctions);
            completeTriggersAnd     = new TriggerDisjunction(completeTriggersAnd.conjunctionLogic, completeTriggersAnd.conjunctions);
            cancelTriggersAnd       = new TriggerDisjunction(cancelTriggersAnd.conjunctionLogic, cancelTriggersAnd.conjunctions);
            // The conjunctions are initialised after the rebuild, read from the new groups; a
            // conjunction shared by two groups is initialised twice, and each run builds a fresh
            // list.
            if (startTriggersAnd.conjunctions != null && startTriggersAnd.conjunctions.Length > 0) {
                foreach (var conjunction in startTriggersAnd.conjunctions) {
                    conjunction.Init();
                }
            }
            if (completeTriggersAnd.conjunctions != null && completeTriggersAnd.conjunctions.Length > 0) {
                foreach (var conjunction in completeTriggersAnd.conjunctions) {
                    conjunction.Init();
                }
            }
            if (cancelTriggersAnd.conjunctions != null && cancelTriggersAnd.conjunctions.Length > 0) {
                foreach (var conjunction in cancelTriggersAnd.conjunctions) {
                    conjunction.Init();
                }
            }
        }

        public void Prepare(Contexts contexts, IConditionTutor tutor) {
            // The stage number is looked up from the database by this object, so FSM.instance and
            // its database must exist.
            contexts.game.ReplaceTutorial(FSM.instance.database.tutorial.GetStageId(this));
            // Picks the localised step texts. Any language not listed falls back to English.
            // The language is the game's, the one the player chose.
            switch (Localization.CurrentLanguage) {
                // Each case loads one named text set into steps, which must be set.
                case Language.en:                       {
                                                            steps.LoadTexts("steps_en");
                                                            break;
                                                        }
                case Language.ru:                       {
                                                            steps.LoadTexts("steps_ru");
                                                            break;
                                                        }
                case Language.de:                       {
                                                            steps.LoadTexts("steps_de");
                                                            break;
                                                        }
                default:                                {
                                                            steps.LoadTexts("steps_en");
                                                            break;
                                                        }
            }
        }

        /// <summary>
        /// Marks the stage as started so that End acts only after a matching
        /// Start.
        /// </summary>
        public void Start(Contexts contexts, IConditionTutor tutor) {
            _started                    = true;
        }

        public void End(Contexts contexts) {
            if (_started) {
                _started                = false;
            }
        }
    }
}

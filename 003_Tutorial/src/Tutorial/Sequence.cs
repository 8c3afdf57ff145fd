using System;
using System.Linq;
using DG.Tweening;
using UnityEngine;

namespace Tutorial
{
    public class Sequence
    {
        public SequenceState state;
        public int stage;
        public int step;
        public TutorialStageData data;
        /// <summary>
        /// A label for the log.
        /// </summary>
        public string desc;
        /// <summary>
        /// Set by the tutor: checks the running stage's cancel and complete triggers.
        /// </summary>
        public Action<Sequence> onCheck;
        private StepsController _stepsController;
        private string _said;

        /// <summary>
        /// The cursor over the stage's steps that the tutor moves.
        /// </summary>
        public StepsController stepsController => _stepsController ??= new StepsController(this);
        
        public void Prepare(Contexts contexts, Tutor tutor)
        {
            foreach (StepData stepData in data.steps)
                stepData.GetValue().Init(contexts, tutor);
        }

        public void Start(Contexts contexts, Tutor tutor)
        {
            if (step < 0)
                step = 0;

            if (step >= data.steps.Count)
                step = data.steps.Count - 1;

            StepData stepData = default;
            for (int i = step; i >= 0; i--)
            {
                if (data.steps[i].captionKey == "")
                    continue;
                
                stepData = data.steps[i];
                break;
            }

            // The tutor says the latest caption once (the log stands for its speech bubble); the game
            // state on screen shows the current step's hint with it.
            string caption = stepData?.captionKey;
            if (!string.IsNullOrEmpty(caption) && caption != _said)
                Debug.Log("Tutor: " + Localization.Localize(caption));
            _said = caption;

            if (Step.TutorialScreen
                != null)
            {

                GetCurrentStep().GetValue()?.Show(Step.TutorialScreen, stepData?.captionKey, true);
            }
        }

        public StepData GetCurrentStep() => data.steps[step];

        public bool IsCompleted() => GetCurrentStep().GetValue().IsComplete();

        public void NextStep(Contexts contexts, IStepTutor tutor)
        {
            Step currentStep = GetCurrentStep().GetValue();
            if (currentStep.IsComplete())
            {
                currentStep.Complete(contexts, tutor);
                currentStep.End(contexts);
            }

            ++step;
            if (step == 0)
            {
                GetCurrentStep().GetValue().Start(contexts, tutor);
                return;
            }

            if (step >= data.steps.Count)
            {
                state = SequenceState.StageCompleted;
                return;
            }

            state = SequenceState.Prepared;
        }

        public void Deinit(Contexts contexts)
        {
            foreach (StepData stepData in data.steps)
                stepData.GetValue().Deinit(contexts);
        }

        /// <summary>
        /// Stops the running step, takes its hint off the screen and ends the stage.
        /// </summary>
        public void End(Contexts contexts)
        {
            Step current = stepsController.step;
            if (current != null)
            {
                current.End(contexts);
                Tutor.Hide(current);
            }

            if (data == null)
                return;

            data.End(contexts);
            Deinit(contexts);
        }
    }
}

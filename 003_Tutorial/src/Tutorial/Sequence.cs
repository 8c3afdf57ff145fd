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

            if (contexts.game.GetEntities(GameMatcher.AllOf(GameMatcher.Tutor, GameMatcher.Animation)).SingleEntity()
                != null)
            {

                tutor.view.animationController.SetTrigger(TutorAnimationType.SHOW);
            }

            tutor.view.visibilityController.Show();
            tutor.view.captionController.Show(stepData.captionKey);
        }

        public StepData GetCurrentStep() => data.steps[step];

        public bool IsCompleted() => GetCurrentStep().GetValue().IsComplete();

        public void NextStep(Contexts contexts, IStepTutor tutor)
        {
            Step stepData = GetCurrentStep().GetValue();
            if (stepData.IsComplete())
            {
                stepData.Complete(contexts, tutor);
                stepData.End(contexts);
            }

            ++step;
            if (step == 0)
            {
                tutor.Start(contexts);
                return;
            }

            if (step >= data.steps.Count)
            {
                state = SequenceState.COMPLETE;
                return;
            }

            state = SequenceState.NONE;
        }

        public void Deinit(Contexts contexts)
        {
            foreach (StepData stepData in data.steps)
                stepData.GetValue().Deinit(contexts);
        }
    }
}

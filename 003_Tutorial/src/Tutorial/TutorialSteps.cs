using System;
using System.Collections.Generic;
using DG.Tweening;
using Tutorial;
using UnityEngine;

namespace Tutorial
{
	[Serializable]
    public class TutorialSteps
    {
        /// <summary>
        /// Starts empty, not null, so a new instance iterates without checks.
        /// </summary>
        public List<StepData> list = new List<StepData>();
    }

	public interface IStepTutor
    {
        Action OnTutorialWindowClose { get; set; }
        void NextStep();
    }
}

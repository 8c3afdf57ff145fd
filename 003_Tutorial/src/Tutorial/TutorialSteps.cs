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

        /// <summary>
        /// The name of the table of step texts for the player's language. Captions are keys that the
        /// game's Localization turns into text.
        /// </summary>
        [NonSerialized]
        public string texts;

        public int Count => list.Count;

        public StepData this[int index] => list[index];

        public List<StepData>.Enumerator GetEnumerator() => list.GetEnumerator();

        public void LoadTexts(string name)
        {
            texts = name;
        }
    }

	public interface IStepTutor
    {
        Action OnTutorialWindowClose { get; set; }
        void NextStep();
        void CompleteCurrentSequence();
        void CheckNextStageTriggers();
    }
}

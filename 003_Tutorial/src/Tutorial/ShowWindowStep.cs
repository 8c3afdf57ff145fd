using System;
using System.Collections.Generic;
using UnityEngine;
using Scripts;

namespace Tutorial {
    [System.Serializable]
    public class ShowWindowStep : Step {
        public string buttonKey;

        /// <summary>
        /// Completes the sequence as soon as the window is shown, so the tutor has no active
        /// sequence while it is open. The next stage is checked only when the window closes.
        /// </summary>
        public override void Start(Contexts contexts, IStepTutor tutor) {
            Init(tutor);
            contexts.meta.windows.Push(windowKey, OnWindowClose);
            Gui.UI.Instance.State.ProcessGUI().ShowWindow(windowKey);
            tutor.CompleteCurrentSequence();
        }

        /// <summary>
        /// Pops the window pushed in Start, then checks whether the current stage can finish and
        /// the next one start.
        /// </summary>
        void OnWindowClose() {
            Scripts.Services.Instance.Context.contextsView.Context.meta.windows.Pop();
            _tutor.CheckNextStageTriggers();
        }

        /// <summary>
        /// Removes by key rather than popping, so it also works if other windows were pushed above
        /// this one.
        /// </summary>
        public override void End(Contexts contexts) {
            contexts.meta.windows.Remove(windowKey);
            Gui.UI.Instance.State.ProcessGUI().HideWindow(windowKey);
            Scripts.Services.Instance.Context.contextsView.Context.meta.fr.View.TutorialElementsRoot.clickDetector.Event.RemoveAllListeners();
        }
    }
}

using System;
using UnityEngine.AddressableAssets;

namespace Tutorial {
    [System.Serializable]
    public abstract class Step {
        public string windowKey;
        public AssetReference image;
        protected IStepTutor _tutor;

        public abstract void Start(Contexts contexts, IStepTutor tutor);

        protected void Init(IStepTutor tutor) {
            _tutor = tutor;
        }
        
        protected void Deinit() {
            _tutor = null;
        }

        public abstract void End(Contexts contexts);

        /// <summary>
        /// Set by the step when the player has done what it asks.
        /// </summary>
        protected bool _completed;

        public bool IsComplete() => _completed;

        /// <summary>
        /// Gives the step its tutor before the sequence runs it.
        /// </summary>
        public void Init(Contexts contexts, IStepTutor tutor) {
            _completed = false;
            Init(tutor);
        }

        public void Deinit(Contexts contexts) {
            Deinit();
        }

        /// <summary>
        /// A completed step takes its hint off the screen.
        /// </summary>
        public virtual void Complete(Contexts contexts, IStepTutor tutor) {
            Show(TutorialScreen, null, false);
        }

        /// <summary>
        /// Shows or hides this step's hint on a game state that can show tutorial hints.
        /// </summary>
        public virtual void Show(ITutorialState state, string captionKey, bool show) {
        }

        /// <summary>
        /// The current game state when it can show tutorial hints, else null.
        /// </summary>
        public static ITutorialState TutorialScreen => FSM.instance != null ? FSM.instance.CurrentState as ITutorialState : null;

        /// <summary>
        /// The player did what the step asks: the tutor moves on to the next step.
        /// </summary>
        protected void Done() {
            if (_completed || _tutor == null)
                return;
            _completed = true;
            _tutor.NextStep();
        }
    }
}

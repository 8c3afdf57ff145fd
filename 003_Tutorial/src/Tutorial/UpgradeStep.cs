using System;
using UnityEngine;
namespace Tutorial {
    [Serializable]
    public class UpgradeStep : Step, IAnyUpgradeListener {
        public string upgrade;
        private GameEntity _listener;

        /// <summary>
        /// Waits for the configured upgrade. It shows its panel now and completes the sequence from
        /// the upgrade callback, not from Start.
        /// </summary>
        public override void Start(Contexts contexts, IStepTutor tutor) {
            Init(tutor);
            // This entity exists only while the step runs. End destroys it so that upgrade
            // callbacks stop reaching a finished step.
            _listener = contexts.game.CreateEntity();
            _listener.AddAnyUpgradeListener(this);
        }

        public override void End(Contexts contexts) {
            _listener?.Destroy();
            _listener = null;
        }
        
        public void OnAnyUpgrade(GameEntity entity, string id, int level) {
            if (_listener == null)
                return;
            // The upgrade event carries the id of the upgrade bought.
            Debug.Log("LINKID: "+id+" ID: "+id+ " LEVEL: "+level);
            // Only level 1 counts, so only the first purchase completes the step. Later upgrades
            // of the same item are ignored.
            if (id == GetId() && level == 1)
                Done();
        }

        /// <summary>
        /// The upgrade's hint panel, with the step's image, is shown by the game state.
        /// </summary>
        public override void Show(ITutorialState state, string captionKey, bool show) {
            state?.SetTutorialUpgrade(image, captionKey, windowKey, upgrade, show);
        }

        string GetId() {
            return upgrade;
        }
    }
}

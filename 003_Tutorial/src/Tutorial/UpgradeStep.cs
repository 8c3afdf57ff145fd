using System;
using UnityEngine;
using Scripts;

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
            contexts.meta.tutorialUI.tutorialUIGroup.OnHide = false;
            contexts.meta.windows.Push(windowKey);
            // This entity exists only while the step runs. End destroys it so that upgrade
            // callbacks stop reaching a finished step.
            _listener = contexts.game.CreateEntity();
            _listener.AddAnyUpgradeListener(this);
            Gui.MainWindow.Instance.State.ProcessGUI().ShowAdditionalPanel(windowKey, image);
        }

        public override void End(Contexts contexts) {
            contexts.meta.windows.Remove(windowKey);
            contexts.game.DestroyEntity(_listener);
            _listener = null;
            Gui.MainWindow.Instance.State.ProcessGUI().HideAdditionalPanel(windowKey);
        }
        
        public void OnAnyUpgrade(GameEntity entity, string id, int level) {
            var upgradeItem = entity.upgradeItem;
            // Items without their own id are matched by their catalog id. The upgrade field must
            // hold whichever of the two applies.
            var linkId = upgradeItem.Has ? upgradeItem.ItemId : upgradeItem.ItemCatalog;
            Debug.Log("LINKID: "+linkId+" ID: "+id+ " LEVEL: "+level);
            // Only level 1 counts, so only the first purchase completes the step. Later upgrades
            // of the same item are ignored.
            if (linkId == GetId() && level == 1)
                _tutor.CompleteCurrentSequence();
        }

        string GetId() {
            return upgrade;
        }
    }
}

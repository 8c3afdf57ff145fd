/*
 * Asset holding the tutorial stages in order and a window step; Init prepares every stage's
 * triggers.
 */
using UnityEngine;

namespace Tutorial {
    public class TutorialData : ScriptableObject {
        public ShowWindowStep eraseWindow;
        public TutorialStageData[] array;

        public void Init() {
            for (var i=0; i<array.Length; i++) {
                array[i].Init();
            }
        }
    }
}

/*
 * A tutorial step that opens a window by pushing an FSM game state found by reflection from
 * windowKey, then watches ticker updates until the state that was current before the push is
 * current again. When that is seen, OnWindowClose clears the step's window fields, frees the
 * tutor's close hook and asks it to check the next stage; End instead drops the pending callback
 * and pops the window if it is still on top.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace Tutorial {
    [System.Serializable]
    public class ShowWindowStep : Step {
        public string buttonKey;

        /// <summary>
        /// Completes the sequence as soon as the window is shown, so the tutor has no active
        /// sequence while it is open. The next stage is checked only when the window closes.
        /// Until then the tutor holds OnTutorialWindowClose.
        /// </summary>
        public override void Start(Contexts contexts, IStepTutor tutor) {
            Init(tutor);
            tutor.OnTutorialWindowClose = OnWindowClose;
            // PushWindow must come before ShowWindow, which can end the window at once: with no
            // window state found, _window stays null, so the first close check runs OnWindowClose,
            // right away when there is no ticker.
            PushWindow(windowKey, OnWindowClose);
            ShowWindow(windowKey);
            tutor.CompleteCurrentSequence();
        }

        void OnWindowClose() {
            PopWindow();
            if (_tutor == null)
                return;
            _tutor.OnTutorialWindowClose = null;
            _tutor.CheckNextStageTriggers();
        }

        public override void End(Contexts contexts) {
            RemoveWindow(windowKey);
            HideWindow(windowKey);
        }

        public override void Show(ITutorialState state, string captionKey, bool show) {
            state?.SetTutorialWindow(image, captionKey, windowKey, buttonKey, show);
        }

        #region Windows through the FSM

        // A window is a game state of the FSM: windowKey names it ("Subsidy", "SubsidyState",
        // "SubsidyUI" or "SubsidyWindow" all name SubsidyState). The window is closed when the state
        // that was current before it is current again.
        [NonSerialized] private string _windowKey;
        [NonSerialized] private Action _onClose;
        [NonSerialized] private FSMState _window;
        [NonSerialized] private FSMState _below;
        [NonSerialized] private GameStatesTicker _ticker;

        void PushWindow(string key, Action onClose) {
            _windowKey = key;
            _onClose = onClose;
        }

        void ShowWindow(string key) {
            var fsm = FSM.instance;
            var type = FindWindowState(key);
            if (fsm == null || type == null) {
                Debug.LogWarning("ShowWindowStep: no window state for key " + key);
                Watch();
                return;
            }
            // Recorded before the push; the window counts as closed once this state is current
            // again.
            _below = fsm.CurrentState;
            // PushState is generic and the type is only known at run time, hence the reflective
            // call.
            typeof(FSM).GetMethod(nameof(FSM.PushState)).MakeGenericMethod(type).Invoke(fsm, null);
            _window = fsm.CurrentState;
            Watch();
        }

        void PopWindow() {
            Unwatch();
            _windowKey = null;
            _onClose = null;
            _window = null;
            _below = null;
        }

        void RemoveWindow(string key) {
            // Only the callback for this key is dropped, so ending the step does not run
            // OnWindowClose for its own window.
            if (_windowKey == key)
                _onClose = null;
            Unwatch();
        }

        void HideWindow(string key) {
            var fsm = FSM.instance;
            // Pops only while the window state is on top, so a state pushed over it, or one
            // already gone, is left alone.
            if (fsm != null && _window != null && fsm.CurrentState == _window)
                fsm.PopState();
            _window = null;
            _below = null;
            _windowKey = null;
        }

        void Watch() {
            Unwatch();
            // With no ticker there is nothing to poll, so the close is checked a single time right
            // here.
            _ticker = FSM.instance != null ? FSM.instance.GetComponent<GameStatesTicker>() : null;
            if (_ticker != null)
                _ticker.OnUpdate += CheckWindowClosed;
            else
                CheckWindowClosed();
        }

        void Unwatch() {
            if (_ticker != null)
                _ticker.OnUpdate -= CheckWindowClosed;
            _ticker = null;
        }

        void CheckWindowClosed() {
            var fsm = FSM.instance;
            if (_window != null && fsm != null && fsm.CurrentState != _below)
                return;
            var onClose = _onClose;
            Unwatch();
            onClose?.Invoke();
        }

        static Type FindWindowState(string key) {
            if (string.IsNullOrEmpty(key))
                return null;
            var name = key;
            foreach (var suffix in new[] { "State", "Window", "UI" }) {
                // Strips at most one suffix, tried in the order State, Window, UI, and never the
                // whole key: "State" stays "State" and looks up "StateState", while "MapUI"
                // becomes "Map" and looks up "MapState".
                if (name.EndsWith(suffix) && name.Length > suffix.Length) {
                    name = name.Substring(0, name.Length - suffix.Length);
                    break;
                }
            }
            var type = typeof(FSM).Assembly.GetType(name + "State");
            if (type == null || !typeof(FSMState).IsAssignableFrom(type) || FSM.instance == null)
                return null;
            var registered = typeof(FSM).GetMethod(nameof(FSM.GetState)).MakeGenericMethod(type).Invoke(FSM.instance, null);
            return registered != null ? type : null;
        }

        #endregion
    }
}

/*
 * Generic game state that loads a scene for its UI type on entry and forwards pause, resume and
 * tick to that UI. Enter stores the tutorial state and then loads the scene asynchronously. Once
 * the scene loads, Initialize and OnEntered run. When _isNonScene is set, loading, unloading and
 * UI forwarding are skipped, and OnEntered runs immediately.
 */
using UnityEngine.SceneManagement;

public partial class GameState<UITYPE> : GameState where UITYPE : StateUI
{
    protected UITYPE ui;
    protected string _sceneName;
    protected TutorialState _tutorial;
    protected MapLogic Logic => GetState<MapLogic>();
    public MapView MapView => GetState<MapView>();

    /// <summary>
    /// Sealed, so subclasses cannot override Enter and customise entry through OnEntered instead.
    /// </summary>
    public sealed override void Enter() {
        _tutorial = References.FsmMap.TutorialState;
        base.Enter();
        
        if (_isNonScene) {
            OnEntered();
            return;
        }
        
        // Falls back to the UI type name, e.g. a ShopUI field loads scene "ShopUI".
        if (string.IsNullOrEmpty(_sceneName)) {
            _sceneName = typeof(UITYPE).Name;
        }
        
        SceneLoaderSingleton.LoadAsync(_sceneName, fsm.transform, SceneManagerOnSceneLoaded);
    }

    void SceneManagerOnSceneLoaded(Scene arg0, LoadSceneMode loadSceneMode) {
        Initialize();
        // If the persistent object already has a UITYPE component, it is destroyed, and OnEntered
        // and the tutorial step are skipped.
        if (SceneLoaderSingleton.Instance.Persistent.gameObject.GetComponentInChildren<UITYPE>()) {
            UnityEngine.Object.Destroy(SceneLoaderSingleton.Instance.Persistent.gameObject);
            return;
        }
        
        OnEntered();
        _tutorial?.tutor?.ShowCurrentStep();
    }

    protected virtual void OnEntered() {
        Singleton<UIInputDelegate>.GetInstance().Initialize();
    }

    public override void Exit() {
        base.Exit();
        
        if (!_isNonScene) {
            SceneLoaderSingleton.UnloadAsyncSceneCheck(_sceneName);
        }
    }
    
    public override void Pause() {
        base.Pause();
        
        if (!_isNonScene) {
            ui.Pause();
        }
    }
    
    public override void Resume() {
        base.Resume();
        
        if (!_isNonScene) {
            ui.Resume();
        }
    }

    public override void Tick() {
        base.Tick();
        
        if (!_isNonScene) {
            // Initialize is retried on every tick while ui is null, and Show runs only after ui
            // exists and is active and enabled.
            if (ui == null) {
                Initialize();
            }

            if (ui != null && ui.isActiveAndEnabled) {
                ui.Show();
            }
        }
    }
}

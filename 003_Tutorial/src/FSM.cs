using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The game's root state machine and its start object. It creates the contexts, the services, the static
/// database profiles and one instance of every state, enters the first state and ticks the current state from
/// the frame loop. States form a stack: ChangeState replaces the top state, PushState pauses the top state and
/// enters another above it, PopState exits the top state and resumes the one below. GetState also hands out the
/// shared game objects that states ask for (MapLogic, MapView).
/// </summary>
public class FSM : MonoBehaviour
{
    public static FSM instance;

    // The first scene's objects that live as long as the game.
    [SerializeField] private SoundManager soundManager;
    [SerializeField] private ErrorMessageSimpleUI errorMessage;
    [SerializeField] private UpdateGameSimpleUI updateGame;
    [SerializeField] private BlockingLoading blockingLoading;
    [SerializeField] private AnalyticsTracker analyticsTracker;
    [SerializeField] private AppsFlyerObjectScript appsFlyer;

    private readonly Dictionary<Type, object> _registry = new Dictionary<Type, object>();
    private readonly List<FSMState> _stack = new List<FSMState>();

    public Contexts contexts { get; private set; }
    public Services services { get; private set; }
    public Profiles profiles { get; private set; }
    public StaticDatabase database => profiles.Current;
    public TutorialState TutorialState => GetState<TutorialState>();
    public FSMState CurrentState => _stack.Count > 0 ? _stack[_stack.Count - 1] : null;

    private void Awake()
    {
        instance = this;
        gameObject.AddComponent<GameStatesTicker>().OnUpdate += Tick;
        SceneLoaderSingleton.Create(transform);
        contexts = Contexts.sharedInstance = new Contexts();
        services = new Services();
        profiles = CreateProfiles();
        Register(new MapLogic());
        foreach (var type in typeof(FSM).Assembly.GetTypes().Where(IsState))
        {
            var state = (FSMState)Activator.CreateInstance(type);
            state.fsm = this;
            Register(state);
        }
    }

    /// <summary>The first profile: a database object under a profile object, as the profiles expect.</summary>
    private Profiles CreateProfiles()
    {
        var profile = new GameObject("Database");
        profile.transform.SetParent(transform);
        var database = new GameObject("StaticDatabase").AddComponent<StaticDatabase>();
        database.transform.SetParent(profile.transform);
        database.name = profile.name;
        database.localization = Resources.Load<LocalizationItemsSO>(nameof(LocalizationItemsSO));
        return new Profiles { dbs = new List<StaticDatabase> { database }, current = database.name };
    }

    private static bool IsState(Type type)
        => typeof(FSMState).IsAssignableFrom(type) && !type.IsAbstract && !type.ContainsGenericParameters
           && type.GetConstructor(Type.EmptyTypes) != null;

    private void Start()
    {
        ChangeState<StartupState>();
    }

    public void Register(object value) => _registry[value.GetType()] = value;

    public T GetState<T>() where T : class => _registry.TryGetValue(typeof(T), out var value) ? (T)value : null;

    public FSMState getState() => CurrentState;

    /// <summary>Exits the current state and enters T in its place.</summary>
    public void ChangeState<T>() where T : FSMState
    {
        var top = CurrentState;
        if (top != null)
        {
            _stack.RemoveAt(_stack.Count - 1);
            top.Exit();
        }
        Enter(GetState<T>());
    }

    /// <summary>Pauses the current state and enters T above it.</summary>
    public void PushState<T>() where T : FSMState
    {
        CurrentState?.Pause();
        Enter(GetState<T>());
    }

    /// <summary>Exits the current state and resumes the one below it.</summary>
    public void PopState()
    {
        var top = CurrentState;
        if (top == null) return;
        _stack.RemoveAt(_stack.Count - 1);
        top.Exit();
        CurrentState?.Resume();
        TutorialState.tutor?.ShowCurrentStep();
    }

    /// <summary>Takes a state off the stack wherever it stands, without exiting it: the state exits itself.</summary>
    public void Remove(FSMState state)
    {
        _stack.Remove(state);
    }

    /// <summary>
    /// Quitting schedules the notifications while the world still stands, as a pause does, then exits every state,
    /// from the top: the map saves the game as it goes.
    /// </summary>
    private void OnApplicationQuit()
    {
        Notifications.schedule();
        while (CurrentState != null) PopState();
    }

    private void Enter(FSMState state)
    {
        Debug.Log("Enter " + state.GetType().Name);
        _stack.Add(state);
        state.Enter();
    }

    /// <summary>The current state ticks every frame; a state below it keeps ticking when it must not be interrupted.</summary>
    private void Tick()
    {
        foreach (var state in _stack.ToArray())
        {
            if (state != CurrentState && !(state is GameState game && game.IsInerruptable)) continue;
            state.Update();
            state.Tick();
        }
    }
}

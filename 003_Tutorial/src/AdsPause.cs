/// <summary>
/// Pauses the game while full-screen screens cover it (an interstitial ad): the first screen pauses the current
/// state of the FSM, as a pushed state does, and the last one to go resumes it.
/// </summary>
public static class PauseSystem
{
    private static int _activeScreens;
    private static FSMState _pausedState;

    public static bool IsPaused => _activeScreens > 0;

    public static void AddActiveScreen()
    {
        if (_activeScreens++ > 0)
            return;

        _pausedState = FSM.instance != null ? FSM.instance.CurrentState : null;
        _pausedState?.Pause();
    }

    public static void RemoveActiveScreen()
    {
        if (_activeScreens == 0 || --_activeScreens > 0)
            return;

        var state = _pausedState;
        _pausedState = null;
        if (state != null && FSM.instance != null && FSM.instance.CurrentState == state)
            state.Resume();
    }
}

/// <summary>Where the game's objects reach the root state machine's map of states.</summary>
public static class References
{
    public static FSM FsmMap => FSM.instance;
}

using UnityEngine;

public partial class GameState<UITYPE>
{
    /// <summary>True for states that have no scene of their own.</summary>
    protected bool _isNonScene;

    /// <summary>Finds the state's UI in its loaded scene.</summary>
    protected void Initialize()
    {
        ui = Object.FindObjectOfType<UITYPE>(true);
    }

    protected T GetState<T>() where T : class => fsm.GetState<T>();
}

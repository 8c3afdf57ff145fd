/// <summary>
/// Adds an IsInerruptable flag, false unless a subclass overrides it.
/// </summary>
public class GameState : FSMState
{
    public virtual bool IsInerruptable => false;
}

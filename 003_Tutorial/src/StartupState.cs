using DG.Tweening;
using UnityEngine;

public class StartupState : GameState<StartupUI>
{
    public IStateLoader loader;

    protected override void OnEntered()
    {
    }

    public override void Exit()
    {
    }

    public void AddProfileClick()
    {
    }

    public void RemoveProfileClick()
    {
    }

    public void ChangeProfileClick(string name)
    {
    }

    public void ChangeProfileName(string name)
    {
    }
}

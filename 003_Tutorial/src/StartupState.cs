using DG.Tweening;
using UnityEngine;

public class StartupState : GameState<StartupUI>
{
    public IStateLoader loader;

    protected override void OnEntered()
    {
        base.OnEntered();
        ui.Show();
        ShowProfiles();
        Ads.Init();
    }

    public override void Exit()
    {
        ui.Hide();
        base.Exit();
    }

    public void AddProfileClick()
    {
        fsm.profiles.AddAndSetCurrent();
        ShowProfiles();
    }

    public void RemoveProfileClick()
    {
        if (!fsm.profiles.RemoveCurrent()) Debug.Log("The last profile stays");
        ShowProfiles();
    }

    public void ChangeProfileClick(string name)
    {
        fsm.profiles.SetCurrent(name);
        ShowProfiles();
    }

    public void ChangeProfileName(string name)
    {
        if (!fsm.profiles.RenameCurrent(name)) Debug.Log($"A profile is already named {name}");
        ShowProfiles();
    }

    private void ShowProfiles()
    {
        var profiles = fsm.profiles;
        ui.window.SetCurrentProfile(profiles.current, profiles.GetNames());
        Debug.Log($"Profile {profiles.current} of {string.Join(", ", profiles.GetNames())}");
    }
}

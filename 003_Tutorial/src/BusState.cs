using UnityEngine;
using UnityEngine.SceneManagement;

public class BusState : GameState<BusUI>
{
    public GameState current;
    public bool showAdsOnExit;
    private bool _closing;

    private BusUI GUI => ui;

    protected override void OnEntered()
    {
        GUI.Show();
    }

    public override void Pause()
    {
        GUI.Hide();
    }

    public override void Resume()
    {
        showAdsOnExit = false;
        GUI.Show();
    }

    /// <summary>Closes the bus: the close button of a list's BusWindow calls this, and it leaves the top state
    /// (the open list) back to the map, saves and shows an interstitial. The flag stops the FSM's own call of
    /// Exit, when this state is the one popped, from leaving a second state.</summary>
    public override void Exit()
    {
        if (_closing) return;
        _closing = true;
        showAdsOnExit = false;
        FSM.instance.PopState();
        _closing = false;
        Logic.addSaveGame();
        Global.instance.showAds();
    }
}

/*
 * On entry, shows the loading window with value, which must be set beforehand, then passes that
 * window to MapState's new run.
 */
using UnityEngine;

public class AscensionLoadingState : GameState<AscensionLoadingUI>
{
    public int value;

    protected override void OnEntered()
    {
        base.OnEntered();

        ui.Show();
        ui.Window.Init(value);
        fsm.GetState<MapState>().NewRun(ui.Window);
    }

    public override void Exit()
    {
        base.Exit();
    }
}

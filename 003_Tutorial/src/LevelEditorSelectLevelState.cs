/*
 * Shows the select-level UI when the state is entered and hides it on exit.
 */
using UnityEngine;

public class LevelEditorSelectLevelState : GameState<LevelEditorSelectLevelUI>
{
    protected override void OnEntered()
    {
        base.OnEntered();
        ui.Show();
    }

    public override void Exit()
    {
        base.Exit();
        ui.Hide();
    }
}

/*
 * Shows the economy warning UI when the state is entered and hides it on exit.
 */
using DG.Tweening;
using UnityEngine;

public class EconomyWarningState : MapDerivedState<EconomyWarningUI>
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

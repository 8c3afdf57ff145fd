using UnityEngine;

public class AscensionLoadingState : GameState<AscensionLoadingUI>
{
    public int value;

    protected override void OnEntered()
    {
        base.OnEntered();

        if (value > 1 && value % 2 == 0)
        {
            switch (value)
            {
                case 2:
                {
                    var ctx = GameSystem.EntitiesContext;
                    var tutorial = ctx.tutorial;
                    ctx.CreateEntity().AddErase(tutorial.arrowPosition, tutorial.arrowPosition2, false);
                    break;
                }
            }
        }
    }

    public override void Exit()
    {
        base.Exit();

        GetGUI().UIStates().Collection().GotoState<MapState>();
    }
}

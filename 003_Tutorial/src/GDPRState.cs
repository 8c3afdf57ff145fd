using DG.Tweening;
using UnityEngine;

public class GDPRState : MapDerivedState<GDPRUI>
{
    private const string AcceptedKey = "GDPRAccepted";

    private int _selectedStars;
    protected override void OnEntered()
    {
        base.OnEntered();
        if (!IsAccepted())
            ui.Show();
        else
            FSM.instance.PopState();
    }

    public override void Exit()
    {
        if(ui!=null)
            ui.Hide();
        base.Exit();
    }

    /// <summary>True when the player has already accepted.</summary>
    private static bool IsAccepted()
    {
        return PlayerPrefs.GetInt(AcceptedKey, 0) == 1;
    }

    public void OnAccept()
    {
        PlayerPrefs.SetInt(AcceptedKey, 1);
        PlayerPrefs.Save();
        if (FSM.instance.CurrentState == this)
            FSM.instance.PopState();
    }
    /// <summary>Opens the consent window over the map when the player has not accepted yet; whether it opened.</summary>
    public static bool Show()
    {
        if (IsAccepted())
            return false;
        FSM.instance.PushState<GDPRState>();
        return true;
    }
}

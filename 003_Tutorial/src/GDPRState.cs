using DG.Tweening;
using UnityEngine;

public class GDPRState : MapDerivedState<GDPRUI>
{
    private int _selectedStars;
    protected override void OnEntered()
    {
        if (test() == false)
            ui.Show();
    }

    public override void Exit()
    {
        if(ui!=null)
            ui.Hide();
    }

    public void OnAccept()
    {
        SaveLoad.defaultActiveData.accepted = (char)1;
        SaveLoad.SaveScene();
        Exit();
    }
    public static bool Show()
    {
        return false;
    }
}

using DG.Tweening;
using UnityEngine;

public class GDPRUI : IStateGUIWithWindow<GDPRWindow>
{
    public override void Awake()
    {
        base.Awake();
        window.Init();
    }

    public override void Show()
    {
        base.Show();
    }
    
    public override void Hide()
    {
    }
}

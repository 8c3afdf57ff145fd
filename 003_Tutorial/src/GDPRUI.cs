using DG.Tweening;
using UnityEngine;

public class GDPRUI : IStateGUIWithWindow<GDPRWindow>
{
    public override void Awake()
    {
        base.Awake();
        window.Init();
    }

    /// <summary>The window scales in when it first shows; a state's tick asks again every frame.</summary>
    public override void Show()
    {
        if (!window.gameObject.activeInHierarchy)
            window.Show();
        base.Show();
    }
    
    public override void Hide()
    {
        base.Hide();
    }
}

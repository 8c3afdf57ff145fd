/*
 * Shows and hides the bus window. On Awake it shifts the close button's local y by the strip above
 * the screen's safe area.
 */
using UnityEngine;

public class BusUI : IStateGUIWithWindow<BusWindow>
{
    public override void Awake()
    {
        base.Awake();
        window.closeButton.transform.localPosition = window.closeButton.transform.localPosition + new Vector3(0, Screen.height - Screen.safeArea.yMax, 0);
    }

    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }
}

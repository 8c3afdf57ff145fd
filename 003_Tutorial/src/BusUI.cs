using UnityEngine;

public class BusUI : IStateGUIWithWindow<BusWindow>
{
    public override void Awake()
    {
        base.Awake();
        window.closeButton.transform.localPosition = window.closeButton.transform.localPosition + new Vector3(0, UIResolver.Instance.GetTopSafeArea(), 0);
    }

    public override void Show()
    {
        base.Show();
        CursorManager.Instance.enabled = false;
    }

    public override void Hide()
    {
        base.Hide();
        CursorManager.Instance.enabled = true;
    }
}

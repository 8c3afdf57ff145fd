public class StartupUI : IStateGUIWithWindow<StartupWindow>
{
    public override void Awake()
    {
        base.Awake();
    }

    /// <summary>Shows the window once; a state's tick asks again every frame.</summary>
    public override void Show()
    {
        if (!window.gameObject.activeInHierarchy) window.Show();
        base.Show();
    }

    public override void Hide()
    {
        window.Hide();
        base.Hide();
    }
}

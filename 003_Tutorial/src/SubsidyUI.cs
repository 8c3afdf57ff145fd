/// <summary>
/// The subsidy state's UI holder: Show shows the base and then the window, while Hide skips the
/// window when it is null or destroyed before hiding the base.
/// </summary>
public class SubsidyUI : IStateGUIWithWindow<SubsidyWindow>
{
    public AsyncFxProxy asyncFx;

    public override void Awake()
    {
        base.Awake();
    }

    public override void Show()
    {
        base.Show();
        window.Show();
    }

    public override void Hide()
    {
        if (window != null)
            window.Hide();
        base.Hide();
    }
}

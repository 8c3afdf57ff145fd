/// <summary>
/// Keeps the loading window hidden from Awake on, and shows or hides it together with the state.
/// </summary>
public class AscensionLoadingUI : IStateGUIWithWindow<AscensionLoadingWindow>
{
    public override void Awake()
    {
        base.Awake();

        Window.Hide();
    }

    public override void Show()
    {
        base.Show();

        Window.Show();
    }

    public override void Hide()
    {
        Window.Hide();
    }
}

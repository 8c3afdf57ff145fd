public class StartupUI : IStateGUIWithWindow<StartupWindow>
{
    public override void Awake()
    {
    }

    public override void Show()
    {
    }

    public override void Hide()
    {
    }
}

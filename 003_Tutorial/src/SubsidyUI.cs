public class SubsidyUI : IStateGUIWithWindow<SubsidyWindow>
{
    public AsyncFxProxy asyncFx;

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

public class StationEditorState : GameState<StationEditorUI>
{
    private TemplatesDB _templatesDb;
    [System.NonSerialized] private TemplateData _data;

    public void SetData(TemplateData value)
    {
    }

    protected override void OnEntered()
    {
    }

    public override void Exit()
    {
    }

    public void ChangeName(string newName)
    {
    }

    public async void Save()
    {
    }

    private void OnDataLoaded(string str)
    {
    }

    public void ChangeSize(Point size)
    {
    }

    public void Draw(MapDrawerTool currentTool, int currentToolSize, Point pos)
    {
    }
}

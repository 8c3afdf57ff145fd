using RenvoLin;
using UnityEngine.Video;

public class MapEditorState : GameState<MapEditorUI>
{
    private TemplatesDB _templatesDb;
    private Point prevPlaceCoords;
    public LevelData level;
    private StationInfo[] temp;

    protected override void OnEntered()
    {
        level = new LevelData(2000, 2000);
    }

    public override void Exit()
    {
        base.Exit();
    }

    async public void Save()
    {
    }

    public void ChangeName(string newName)
    {
        level.saveName = newName;
    }

    public void ChangeWidth(int width)
    {
        level.Width = width;
    }

    public void ChangeHeight(int height)
    {
        level.Height = height;
    }

    public void OnPlayClick()
    {
        
    }
}

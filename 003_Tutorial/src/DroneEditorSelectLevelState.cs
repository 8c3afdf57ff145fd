public class DroneEditorSelectLevelState : GameState<DroneEditorSelectLevelUI>
{
	protected override void OnEntered()
	{
	}

	public override void Exit()
	{
	}

	public async void Save()
	{
	}

	public void OnPlayClick(LevelData levelData)
	{
	}
}

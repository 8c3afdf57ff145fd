using System;
using UnityEngine;

public class DroneEditorSelectLevelState : GameState<DroneEditorSelectLevelUI>
{
	protected override void OnEntered()
	{
		base.OnEntered();
		if (DroneData.levels == null)
			DroneData.Init();
		ui.Show();
		ui.window.Init(DroneData.levels);
	}

	public override void Exit()
	{
		ui.window.Deinit();
		base.Exit();
	}

	/// <summary>Writes the drone editor's levels to their file (EditorDataStore.DroneLevelsPath).</summary>
	public async void Save()
	{
		try
		{
			await EditorDataStore.SaveDroneLevels(DroneData.levels);
		}
		catch (Exception e)
		{
			Debug.LogException(e);
		}
	}

	/// <summary>Opens a level of the list in the map editor, which saves it back into this list.</summary>
	public void EditLevel(LevelData levelData)
	{
		fsm.GetState<MapEditorState>().SetLevel(levelData, DroneData.levels);
		fsm.PushState<MapEditorState>();
	}

	/// <summary>Plays a level: it becomes the services' level and the game loads from the start.</summary>
	public void OnPlayClick(LevelData levelData)
	{
		fsm.services.level = levelData;
		fsm.ChangeState<LoadingState>();
	}
}

using System;
using UnityEngine;

public class DroneEditorSelectLevelState : GameState<DroneEditorSelectLevelUI>
{
	protected override void OnEntered()
	{
		base.OnEntered();
		DroneData.Init();
		ui.Show();
		ui.window.Init(DroneData.levels);
	}

	public override void Exit()
	{
		ui.window.Deinit();
		base.Exit();
	}

	/// <summary>Writes the levels, in the list's order, to the profile's file (EditorDataStore.LevelsPath).</summary>
	public async void Save()
	{
		try
		{
			await EditorDataStore.SaveLevels(DroneData.levels);
		}
		catch (Exception e)
		{
			Debug.LogException(e);
		}
	}

	/// <summary>Opens a level of the list in the map editor.</summary>
	public void EditLevel(LevelData levelData)
	{
		fsm.GetState<MapEditorState>().SetLevel(levelData);
		fsm.PushState<MapEditorState>();
	}

	/// <summary>Plays a level: the editors close and the game loads from the start on that level.</summary>
	public void OnPlayClick(LevelData levelData)
	{
		MapEditorState.Play(fsm, levelData);
	}
}

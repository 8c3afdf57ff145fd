using System;
using RenvoLin;
using UnityEngine;
using UnityEngine.Video;

public class MapEditorState : GameState<MapEditorUI>
{
    private TemplatesDB _templatesDb;
    private Point prevPlaceCoords;
    public LevelData level;
    private StationInfo[] temp;
    private LevelsDB _levels;

    /// <summary>
    /// Chooses the level to edit and the level list it is saved in (the profile's levels when none is given);
    /// call it before the state is entered. Without a level a new one is made.
    /// </summary>
    public void SetLevel(LevelData value, LevelsDB levels = null)
    {
        level = value;
        _levels = levels;
    }

    protected override void OnEntered()
    {
        base.OnEntered();
        var db = fsm.database;
        if (db.maps == null)
        {
            db.maps = new LevelsDB();
            db.maps.Init();
        }
        if (db.templates == null)
        {
            db.templates = new TemplatesDB();
            db.templates.Init();
        }
        _templatesDb = db.templates;
        level ??= new LevelData { width = 2000, height = 2000 };
        level.stations ??= new StationInfo[0];

        ui.Show();
        ui.window.Init(_templatesDb, level);
    }

    public override void Exit()
    {
        ui.window.Deinit();
        level = null;
        _levels = null;
        base.Exit();
    }

    /// <summary>
    /// Keeps the level in its level list (a new level gets the next id) and writes that list and the profile's
    /// templates to their files (EditorDataStore.LevelsPath or DroneLevelsPath, and TemplatesPath).
    /// </summary>
    async public void Save()
    {
        var maps = _levels ?? fsm.database.maps;
        if (!maps.Maps.Contains(level))
        {
            level.id = maps.NextLevelId();
            if (string.IsNullOrEmpty(level.name))
                level.name = "Level " + (maps.Maps.Count + 1);
            maps.AddLevel(level);
        }
        try
        {
            if (maps == DroneData.levels)
                await EditorDataStore.SaveDroneLevels(maps);
            else
                await EditorDataStore.SaveLevels(maps);
            await EditorDataStore.SaveTemplates(_templatesDb);
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }
    }

    public void ChangeName(string newName)
    {
        level.name = newName;
    }

    public void ChangeWidth(int width)
    {
        level.width = width;
    }

    public void ChangeHeight(int height)
    {
        level.height = height;
    }

    /// <summary>Plays the edited level: it becomes the services' level and the game loads from the start.</summary>
    public void OnPlayClick()
    {
        fsm.services.level = level;
        fsm.ChangeState<LoadingState>();
    }
}

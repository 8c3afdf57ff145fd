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

    /// <summary>Chooses the level to edit; call it before the state is entered. Without one a new level is made.</summary>
    public void SetLevel(LevelData value)
    {
        level = value;
    }

    protected override void OnEntered()
    {
        base.OnEntered();
        var db = EditorDataStore.Database();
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
        base.Exit();
    }

    /// <summary>
    /// Keeps the level in the profile's levels (a new level gets the next id) and writes the levels, the templates
    /// and the stations' prices to the profile's files (EditorDataStore).
    /// </summary>
    async public void Save()
    {
        var maps = fsm.database.maps;
        if (!maps.Maps.Contains(level))
        {
            level.id = maps.NextLevelId();
            if (string.IsNullOrEmpty(level.name))
                level.name = "Level " + (maps.Maps.Count + 1);
            maps.AddLevel(level);
        }
        try
        {
            await EditorDataStore.SaveLevels(maps);
            await EditorDataStore.SaveTemplates(_templatesDb);
            await EditorDataStore.SaveStations(fsm.database.stations);
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }
    }

    /// <summary>Opens the station editor on a template of the palette or of a placed station.</summary>
    public void EditTemplate(TemplateData template)
    {
        fsm.GetState<StationEditorState>().SetData(template);
        fsm.PushState<StationEditorState>();
    }

    /// <summary>The map editor stops listening while the station editor is open over it.</summary>
    public override void Pause()
    {
        base.Pause();
        ui.window.Deinit();
    }

    /// <summary>Back from the station editor, the palette and the stations show the templates as edited.</summary>
    public override void Resume()
    {
        base.Resume();
        ui.window.Init(_templatesDb, level);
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

    /// <summary>Plays the edited level: the editors close and the game loads from the start on this level.</summary>
    public void OnPlayClick()
    {
        Play(fsm, level);
    }

    /// <summary>Closes the editors down to the startup screen, makes the level the services' level and loads the game.</summary>
    public static void Play(FSM fsm, LevelData level)
    {
        fsm.services.level = level;
        while (fsm.CurrentState != null && !(fsm.CurrentState is StartupState))
            fsm.PopState();
        fsm.ChangeState<LoadingState>();
    }
}

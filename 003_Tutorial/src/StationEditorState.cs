/*
 * Edits one station template in the map editor. OnEntered opens the editor database and takes the
 * template set by SetData, or appends a new 10 by 10 one. It then makes sure the template's grid
 * exists and hands it to the window. The window sends name, size and drawing input back here; each
 * change writes into the template, and the window's TemplateEditorView then redraws only the
 * affected cells. Exit clears the template, so the next entry without SetData adds a new one.
 */
using System;
using UnityEngine;

public class StationEditorState : GameState<StationEditorUI>
{
    private TemplatesDB _templatesDb;
    [System.NonSerialized] private TemplateData _data;

    /// <summary>Chooses the template to edit; call it before the state is entered. Without one a new template is added.</summary>
    public void SetData(TemplateData value)
    {
        _data = value;
    }

    protected override void OnEntered()
    {
        base.OnEntered();
        var db = EditorDataStore.Database();
        _templatesDb = db.templates;
        if (_data == null)
        {
            _templatesDb.AddTemplate(10, 10);
            // The newly added template is taken as the last one in the list.
            _data = _templatesDb.Templates[_templatesDb.Templates.Count - 1];
        }
        // Runs for new and chosen templates alike, before the window reads any cells.
        EditorDataStore.EnsureGrid(_data);

        ui.Show();
        ui.window.Init(_data, _templatesDb);
    }

    public override void Exit()
    {
        ui.window.Deinit();
        // Cleared so that a later entry does not reuse this template unless SetData is called
        // again.
        _data = null;
        base.Exit();
    }

    public void ChangeName(string newName)
    {
        _data.name = newName;
    }

    /// <summary>Writes the profile's templates to its file (EditorDataStore.TemplatesPath).</summary>
    public async void Save()
    {
        // The method is async void, so the caller can't await the save; any failure is caught and
        // logged here instead of being lost.
        try
        {
            await EditorDataStore.SaveTemplates(_templatesDb);
        }
        catch (Exception e)
        {
            Debug.LogException(e);
        }
    }

    /// <summary>Replaces the templates with ones read as JSON and shows the edited template again.</summary>
    private void OnDataLoaded(string str)
    {
        JsonUtility.FromJsonOverwrite(str, _templatesDb);
        // Keeps editing the same template by id when the loaded set has it; otherwise takes the
        // first loaded template, and if there is none, keeps the old object.
        _data = _templatesDb.FindTemplate(_data.id) ?? (_templatesDb.Templates.Count > 0 ? _templatesDb.Templates[0] : _data);
        EditorDataStore.EnsureGrid(_data);
        ui.window.Init(_data, _templatesDb);
    }

    public void ChangeSize(Point size)
    {
        // A zero or negative size is ignored, and the window keeps showing the old size.
        if (size.x <= 0 || size.y <= 0)
            return;
        _data.Resize(size);
        ui.window.UpdateSize(size);
    }

    /// <summary>Paints the tool on the cells of a square of currentToolSize around pos.</summary>
    public void Draw(MapDrawerTool currentTool, int currentToolSize, Point pos)
    {
        // A tool size below 1 counts as 1.
        var size = Math.Max(currentToolSize, 1);
        // Example: size 3 at (5,5) gives min (4,4) and max (7,7), covering cells 4 to 6 on each
        // axis. Size 2 at (5,5) gives min (4,4) and max (6,6), so an even size leans to the lower
        // side.
        var min = new Point(pos.x - size / 2, pos.y - size / 2);
        var max = new Point(min.x + size, min.y + size);
        for (var x = min.x; x < max.x; x++)
        for (var y = min.y; y < max.y; y++)
        {
            var point = new Point(x, y);
            // Any other tool, such as None when no button is selected, changes no cell, but the
            // range is still redrawn.
            switch (currentTool)
            {
                case MapDrawerTool.Ground:
                    _data.SetGroundAt(point, true);
                    break;
                case MapDrawerTool.GroundEraser:
                    // Erasing ground also removes any obstacle on the same cell.
                    _data.SetGroundAt(point, false);
                    _data.SetObstacleAt(point, ObstacleType.None);
                    break;
                case MapDrawerTool.Forest:
                    _data.SetObstacleAt(point, ObstacleType.Forest);
                    break;
                case MapDrawerTool.Mountain:
                    _data.SetObstacleAt(point, ObstacleType.Mountain);
                    break;
                case MapDrawerTool.ObstacleEraser:
                    _data.SetObstacleAt(point, ObstacleType.None);
                    break;
            }
        }

        // max is exclusive, matching the view's update range, and the view skips any cells outside
        // the template.
        ui.window.templateView.UpdateGround(min, max);
        ui.window.templateView.UpdateObstacles(min, max);
    }
}

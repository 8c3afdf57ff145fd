/*
 * Draws a station template as scene objects under a given parent: a Ground object holds one child
 * per ground cell, plus the obstacle views, and two arrays track them by cell. Init builds
 * everything, and UpdateGround and UpdateObstacles redraw any rectangle of cells after the
 * template changes. Both first call Fit, so the arrays follow a resized template. Deinit destroys
 * the Ground object and forgets the data, after which the update methods do nothing.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public class TemplateEditorView
{
    private GroundView ground;
    private GameObject[,] obstacles;
    [NonSerialized] private TemplateData _data;
    private Transform _content;
    private GameObject[,] _groundCells;

    /// <summary>Shows the template's ground and obstacles under content.</summary>
    public void Init(TemplateData data, Transform content)
    {
        Deinit();
        _data = data;
        _content = content;
        var go = new GameObject("Ground");
        go.transform.SetParent(_content, false);
        ground = go.AddComponent<GroundView>();
        // Both arrays are sized to the template here, and Fit keeps them in step with it
        // afterwards.
        _groundCells = new GameObject[_data.width, _data.height];
        obstacles = new GameObject[_data.width, _data.height];
        UpdateGround(Point.zero, new Point(_data.width, _data.height));
        UpdateObstacles(Point.zero, new Point(_data.width, _data.height));
    }

    /// <summary>Redraws the ground cells from posMin (inclusive) to posMax (exclusive).</summary>
    public void UpdateGround(Point posMin, Point posMax)
    {
        if (_data == null)
            return;
        Fit();
        // The range is clamped to the template, so callers may pass a rectangle that runs past its
        // edges, such as a brush at a corner.
        for (var x = Math.Max(posMin.x, 0); x < Math.Min(posMax.x, _data.width); x++)
        for (var y = Math.Max(posMin.y, 0); y < Math.Min(posMax.y, _data.height); y++)
        {
            var isGround = _data.GetGroundAt(new Point(x, y));
            // Only cells whose state changed are touched: existing ground objects are kept,
            // missing ones are created and stale ones are destroyed.
            if (isGround && _groundCells[x, y] == null)
            {
                var cell = new GameObject("Ground " + x + "," + y);
                cell.transform.SetParent(ground.transform, false);
                cell.transform.localPosition = Settings.PointToPos(new Point(x, y));
                cell.AddComponent<SpriteRenderer>();
                _groundCells[x, y] = cell;
            }
            else if (!isGround && _groundCells[x, y] != null)
            {
                Object.Destroy(_groundCells[x, y]);
                _groundCells[x, y] = null;
            }
        }
    }

    /// <summary>Redraws the obstacles from posMin (inclusive) to posMax (exclusive).</summary>
    public void UpdateObstacles(Point posMin, Point posMax)
    {
        if (_data == null)
            return;
        Fit();
        for (var x = Math.Max(posMin.x, 0); x < Math.Min(posMax.x, _data.width); x++)
        for (var y = Math.Max(posMin.y, 0); y < Math.Min(posMax.y, _data.height); y++)
        {
            // Obstacles are always rebuilt, since a cell can change from one obstacle type to
            // another.
            DestoryObstacle(x, y);
            var type = _data.GetObstacleAt(new Point(x, y));
            if (type != ObstacleType.None)
                obstacles[x, y] = CreateObstacle(new Point(x, y), type, ground.transform);
        }
    }

    private void DestoryObstacle(int x, int y)
    {
        if (obstacles[x, y] == null)
            return;
        Object.Destroy(obstacles[x, y]);
        obstacles[x, y] = null;
    }

    public void Deinit()
    {
        if (ground != null)
            Object.Destroy(ground.gameObject);
        ground = null;
        _groundCells = null;
        obstacles = null;
        _data = null;
    }

    private GameObject CreateObstacle(Point pos, ObstacleType type, Transform _parent)
    {
        // Any type other than Forest uses the mountain prefab; when the prefab is missing, a bare
        // ObstacleView object named after the type is created instead.
        var prefab = type == ObstacleType.Forest ? Global.instance.forestObstaclePrefab : Global.instance.mountainObstaclePrefab;
        var view = prefab != null
            ? Object.Instantiate(prefab, _parent)
            : new GameObject(type.ToString()).AddComponent<ObstacleView>();
        // Set again so that the fallback object, which is created at the root, also ends up under
        // the parent with local coordinates.
        view.transform.SetParent(_parent, false);
        view.transform.localPosition = Settings.PointToPos(pos);
        view.Init(pos, Settings.OBSTACLE_HP, null);
        return view.gameObject;
    }

    /// <summary>Grows or shrinks the cell arrays after the template is resized, dropping the cells outside it.</summary>
    private void Fit()
    {
        // Nothing to do while the arrays already match the template's width and height.
        if (_groundCells.GetLength(0) == _data.width && _groundCells.GetLength(1) == _data.height)
            return;
        var newGround = new GameObject[_data.width, _data.height];
        var newObstacles = new GameObject[_data.width, _data.height];
        for (var x = 0; x < _groundCells.GetLength(0); x++)
        for (var y = 0; y < _groundCells.GetLength(1); y++)
        {
            // Example: shrinking 10 by 10 to 8 by 10 keeps columns 0 to 7 and destroys the objects
            // in columns 8 and 9. When the template grows, the new cells start empty and the
            // redraw that follows fills them.
            if (x < _data.width && y < _data.height)
            {
                newGround[x, y] = _groundCells[x, y];
                newObstacles[x, y] = obstacles[x, y];
                continue;
            }
            if (_groundCells[x, y] != null)
                Object.Destroy(_groundCells[x, y]);
            if (obstacles[x, y] != null)
                Object.Destroy(obstacles[x, y]);
        }
        _groundCells = newGround;
        obstacles = newObstacles;
    }
}

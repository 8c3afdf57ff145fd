/*
 * Applies a square brush at a map cell to add or remove markers for a tutorial map state, and
 * leaves to subclasses what a marker means and whether a cell may take one. OnEntered must run
 * first. It reads the level from the services and starts empty lists of locked cells and markers,
 * which Draw, Erase and IsCellLocked then read. Draw and Erase share one brush rectangle and skip
 * locked or off-map cells before calling the subclass hooks.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AddressableAssets;

public abstract class MapDrawState<T> : MapDerivedState<T>, IMapDrawState, ITutorialState where T : StateUI, IMapDrawUI
{
    protected abstract void UpdateCurrentBuildingMarkers(List<BuildingMarkerInfo> points);

    public abstract void OnApproveBuildClick();

    public abstract bool CanAddMarker(Point point);

    protected abstract void AddMarker(Point point);

    protected abstract void RemoveMarker(Point point);

    public abstract void SetTutorialBuild(AssetReference imageRef, string captionKey, string windowKey, string building, bool show);
    public abstract void SetTutorialWindow(AssetReference imageRef, string captionKey, string windowKey, string buttonKey, bool show);
    public abstract void SetTutorialSendEngineer(AssetReference imageRef, string captionKey, string windowKey, bool show);
    public abstract void SetTutorialDestroyObstacle(AssetReference imageRef, string captionKey, string windowKey, bool show);
    public abstract void SetTutorialRefillShip(AssetReference imageRef, string captionKey, string windowKey, bool show);
    public abstract void SetTutorialBuyStation(AssetReference imageRef, string captionKey, string windowKey, bool show);

    protected List<BuildingMarkerInfo> currentBuildingMarkers;
    protected List<LinkedPoint> lockedCells;
    private LevelData _map;

    protected override void OnEntered()
    {
        base.OnEntered();
        // The level is captured on entry, so the bounds checks use the size of the level the
        // services held at that moment.
        _map = FSM.instance.services.level;
        lockedCells = new List<LinkedPoint>();
        currentBuildingMarkers = new List<BuildingMarkerInfo>();
    }

    public override void Exit()
    {
        base.Exit();
    }

    /// <summary>
    /// Visits each cell of the brush square. A cell reaches CanAddMarker only if it is unlocked,
    /// inside the map and not already marked, so Draw itself never adds a second marker at a point.
    /// </summary>
    public void Draw(int currentToolSize, Point pos)
    {
        var (tl, br) = CalculateToolRect(currentToolSize, pos);
        for (var x = tl.x; x < br.x; ++x)
        for (var y = tl.y; y < br.y; ++y)
        {
            var point = new Point(x, y);
            if (lockedCells.Exists(c => c.X == point.x && c.Y == point.y))
                continue;
            if (point.x < 0 || point.y < 0 || point.x >= _map.width || point.y >= _map.height)
                continue;
            if (currentBuildingMarkers.Exists(m => m.pos == point))
                continue;

            if (CanAddMarker(point))
            {
                AddMarker(point);
            }
        }
    }

    public void Erase(int currentToolSize, Point pos)
    {
        var (tl, br) = CalculateToolRect(currentToolSize, pos);
        for (var x = tl.x; x < br.x; ++x)
        for (var y = tl.y; y < br.y; ++y)
        {
            var point = new Point(x, y);
            if (lockedCells.Exists(c => c.X == point.x && c.Y == point.y))
                continue;
            if (point.x < 0 || point.y < 0 || point.x >= _map.width || point.y >= _map.height)
                continue;
            // Only cells that already carry a marker reach RemoveMarker, so a subclass may expect
            // a match for the point.
            if (!currentBuildingMarkers.Exists(m => m.pos == point))
                continue;

            RemoveMarker(point);
        }
    }

    /// <summary>
    /// Returns a half-open square, with tl inclusive and br exclusive and a side of
    /// currentToolSize. For size 3 at (5,5), tl is (4,4) and br is (7,7), which covers cells 4 to
    /// 6. For size 2 at (5,5), tl is (4,4) and br is (6,6), so even sizes lean toward lower
    /// coordinates. Size 0 gives an empty square.
    /// </summary>
    private (Point tl, Point br) CalculateToolRect(int currentToolSize, Point pos)
    {
        var tl = new Point(
            pos.x - currentToolSize / 2,
            pos.y - currentToolSize / 2
        );

        var br = new Point(
            pos.x + currentToolSize / 2 + (currentToolSize % 2 == 0 ? 0 : 1),
            pos.y + currentToolSize / 2 + (currentToolSize % 2 == 0 ? 0 : 1)
        );

        return (tl, br);
    }

    public bool IsCellLocked(Point pos)
    {
        return lockedCells.Exists(c => c.X == pos.x && c.Y == pos.y);
    }

    /// <summary>
    /// Does nothing by default, and subclasses override it to react to the cancel button.
    /// </summary>
    public virtual void OnCancelBuildClick()
    {
    }

    /// <summary>
    /// These three tutorial setters have empty bodies here and are not virtual.
    /// </summary>
    public void SetTutorialResearch(AssetReference imageRef, string captionKey, string windowKey, string research, bool show)
    {
    }

    public void SetTutorialUpgrade(AssetReference imageRef, string captionKey, string windowKey, string upgrade, bool show)
    {
    }

    public void SetTutorialSellEnergy(AssetReference imageRef, string captionKey, string windowKey, bool show)
    {
    }

    /// <summary>
    /// Hiding only deactivates the arrow, and the arrow is moved only when it is shown.
    /// </summary>
    protected void SetTutorialArrow(GameObject arrow, Vector3 position, bool show)
    {
        if (!show)
        {
            arrow.SetActive(false);
            return;
        }
        arrow.transform.position = position;
        arrow.SetActive(true);

    }
}

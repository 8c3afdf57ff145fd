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
        _map = GameLogic.Instance.worldMap.MapData;
        lockedCells = new List<LinkedPoint>();
        
        var points = Pathfinder.FindModule<SiteModule>(_map, 0, Point.Zero).Points;
        for (var index = 0; index < points.Count; ++index)
        {
            var p = points[index];
            lockedCells.Add(new LinkedPoint(true, index + 1, p.X, p.Y));
        }
    }

    public override void Exit()
    {
    }

    public void Draw(int currentToolSize, Point pos)
    {
        var (tl, br) = CalculateToolRect(currentToolSize, pos);
        for (var x = tl.X; x < br.X; ++x)
        for (var y = tl.Y; y < br.Y; ++y)
        {
            var point = new Point(x, y);
            if (lockedCells.Exists(c => c.X == point.X && c.Y == point.Y))
                continue;
            if (point.X < 0 || point.Y < 0 || point.X >= _map.Width || point.Y >= _map.Height)
                continue;
            if (currentBuildingMarkers.Exists(m => m.Point == point))
                continue;

            var block = _map.GetMask(point);
            if (_map.Fields[(int) Marker.USER, block] == Marker.Empty &&
                _map.Units[(int) Marker.USER, block].Count == 0 &&
                _map.Buildings[(int) Marker.USER, block] == null)
            {
                AddMarker(point);
            }
        }
    }

    public void Erase(int currentToolSize, Point pos)
    {
        var (tl, br) = CalculateToolRect(currentToolSize, pos);
        for (var x = tl.X; x < br.X; ++x)
        for (var y = tl.Y; y < br.Y; ++y)
        {
            var point = new Point(x, y);
            if (lockedCells.Exists(c => c.X == point.X && c.Y == point.Y))
                continue;
            if (point.X < 0 || point.Y < 0 || point.X >= _map.Width || point.Y >= _map.Height)
                continue;
            if (!currentBuildingMarkers.Exists(m => m.Point == point))
                continue;

            RemoveMarker(point);
        }
    }

    private (Point tl, Point br) CalculateToolRect(int currentToolSize, Point pos)
    {
        var tl = new Point(
            pos.X - currentToolSize / 2,
            pos.Y - currentToolSize / 2
        );

        var br = new Point(
            pos.X + currentToolSize / 2 + (currentToolSize % 2 == 0 ? 0 : 1),
            pos.Y + currentToolSize / 2 + (currentToolSize % 2 == 0 ? 0 : 1)
        );

        return (tl, br);
    }

    public bool IsCellLocked(Point pos)
    {
        return lockedCells.Exists(c => c.X == pos.X && c.Y == pos.Y);
    }

    public virtual void OnCancelBuildClick()
    {
    }

    public void SetTutorialResearch(AssetReference imageRef, string captionKey, string windowKey, string research, bool show)
    {
    }

    public void SetTutorialUpgrade(AssetReference imageRef, string captionKey, string windowKey, string upgrade, bool show)
    {
    }

    public void SetTutorialSellEnergy(AssetReference imageRef, string captionKey, string windowKey, bool show)
    {
    }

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

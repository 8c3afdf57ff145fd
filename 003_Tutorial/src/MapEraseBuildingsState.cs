using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AddressableAssets;

public class MapEraseBuildingsState : MapDrawState<MapEraseBuildingsUI>
{
    protected override void OnEntered()
    {
        base.OnEntered();
        UpdateCurrentBuildingMarkers(new List<BuildingMarkerInfo>());
    }

    public override void Exit()
    {
        base.Exit();
    }

    public override bool CanAddMarker(Point point)
    {
        return !currentBuildingMarkers.Exists(c => c.Point == point) &&
               !lockedCells.Exists(c => c.X == point.X && c.Y == point.Y);
    }

    protected override void AddMarker(Point point)
    {
        var logic = GameLogic.Instance;
        var result = logic.levelData.GetMarkerInRange(
            Marker.MineralPatch,
            point,
            Constants.Instance.SaveConstants.HellionStartMergeDistance);
        if (result != null)
        {
            currentBuildingMarkers.Add(new BuildingMarkerInfo(point, Marker.ObstacleFire, result));
            Log.Message(this, $"Added marker at {point}, resource patch {result.Center} {result.CurrentResAmount}");
        }

        UpdateCurrentBuildingMarkers(currentBuildingMarkers);
    }

    protected override void RemoveMarker(Point point)
    {
        var marker = currentBuildingMarkers.FirstOrDefault(m => m.Point == point);

        currentBuildingMarkers.Remove(marker);
        UpdateCurrentBuildingMarkers(currentBuildingMarkers);
    }

    protected override void UpdateCurrentBuildingMarkers(List<BuildingMarkerInfo> points)
    {
        currentBuildingMarkers = points;
        state.window.UpdateMarkersDisplay(currentBuildingMarkers);
    }

    public override void OnApproveBuildClick()
    {
        if (!EventSystem.Instance.Trigger((int) EventType.BUILD_CLICK))
            return;

        var logic = GameLogic.Instance;
        logic.levelData.DemolishGroup(currentBuildingMarkers.ConvertAll(m => m.Point));

        CommonSounds.Play(CommonSounds.Instance.build);
        EventSystem.AddEvent((int) PlayerActionType.DemolishBuilding);
        
        Hide();
        GameLogic.Instance.ChangeState<MapState>();
    }

    public override void OnCancelBuildClick()
    {
        Hide();
        GameLogic.Instance.ChangeState<MapState>();

        EventSystem.AddEvent((int) EventType.CANCEL_CLICK);
    }

    public override void SetTutorialBuild(AssetReference imageRef, string captionKey, string windowKey, string building, bool show)
    {
        if (show)
        {
            state.SharedUI.SetTutorialImage(imageRef, captionKey, windowKey);
            state.SharedUI.SetTutorialHighlight(building);
        }
        else
        {
            state.SharedUI.SetTutorialHighlight(null);
        }
    }

    public override void SetTutorialWindow(AssetReference imageRef, string captionKey, string windowKey, string buttonKey, bool show)
    {
        if (show)
            state.SharedUI.SetTutorialImage(imageRef, captionKey, windowKey, buttonKey);
    }

    public override void SetTutorialSendEngineer(AssetReference imageRef, string captionKey, string windowKey, bool show)
    {
        if (show)
            state.window.SetSendEngineerLabel();
    }
    public override void SetTutorialDestroyObstacle(AssetReference imageRef, string captionKey, string windowKey, bool show)
    {
        if (show)
            state.SharedUI.SetTutorialImage(imageRef, captionKey, windowKey);
    }

    public override void SetTutorialRefillShip(AssetReference imageRef, string captionKey, string windowKey, bool show)
    {
        if (show)
            state.SharedUI.SetTutorialImage(imageRef, captionKey, windowKey);
    }

    public override void SetTutorialBuyStation(AssetReference imageRef, string captionKey, string windowKey, bool show)
    {
        if (show)
            state.SharedUI.SetTutorialImage(imageRef, captionKey, windowKey);
    }
}

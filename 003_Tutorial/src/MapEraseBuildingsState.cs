/*
 * Runs the erase-buildings mode of the tutorial map. The brush marks cells that hold a
 * demolishable building, and approving demolishes all of them in one call. Markers live in
 * currentBuildingMarkers, and each change is pushed to the window's display through
 * UpdateCurrentBuildingMarkers. Approving with markers, or cancelling, clears the markers, hides
 * the window and pops this state.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AddressableAssets;

public class MapEraseBuildingsState : MapDrawState<MapEraseBuildingsUI>
{
    private MapEraseBuildingsUI UI => ui;

    protected override void OnEntered()
    {
        base.OnEntered();
        ui.Show();
        UI.window.Show();
        // Pushes an empty list so the map display starts with no markers.
        UpdateCurrentBuildingMarkers(new List<BuildingMarkerInfo>());
    }

    public override void Exit()
    {
        Hide();
        base.Exit();
    }

    public override bool CanAddMarker(Point point)
    {
        // Allows any unmarked and unlocked cell, and leaves the check for a building at that cell
        // to AddMarker.
        return !currentBuildingMarkers.Exists(c => c.pos == point) &&
               !lockedCells.Exists(c => c.X == point.x && c.Y == point.y);
    }

    protected override void AddMarker(Point point)
    {
        // A cell is marked only when Logic accepts it for demolition and a building is found
        // there. Otherwise nothing is added, but the display is still refreshed.
        var result = Logic.IsValidPositionForDemolish(point) ? Logic.GetBuildingAt(point) : null;
        if (result != null)
        {
            currentBuildingMarkers.Add(new BuildingMarkerInfo { pos = point, spriteRef = UI.window.eraserSprite });
            Log.Message(this, $"Added marker at {point}");
        }

        UpdateCurrentBuildingMarkers(currentBuildingMarkers);
    }

    protected override void RemoveMarker(Point point)
    {
        // Erase calls this only for a marked cell, so the lookup finds the first marker at that
        // point.
        var marker = currentBuildingMarkers.FirstOrDefault(m => m.pos == point);

        currentBuildingMarkers.Remove(marker);
        UpdateCurrentBuildingMarkers(currentBuildingMarkers);
    }

    protected override void UpdateCurrentBuildingMarkers(List<BuildingMarkerInfo> points)
    {
        // Replaces the list reference, so the new empty list from Hide becomes the working list.
        currentBuildingMarkers = points;
        UI.window.UpdateMarkersDisplay(currentBuildingMarkers);
    }

    public override void OnApproveBuildClick()
    {
        // With no markers, approval does nothing and the state stays open.
        if (currentBuildingMarkers.Count == 0)
            return;

        Logic.PlayerErase(currentBuildingMarkers.ConvertAll(m => m.pos));

        PlaySound(SoundManager.Instance?.erasePlaced);
        
        Hide();
        // Erase mode is pushed over the map (SharedUI.OnOpenEraseClick), so leaving it returns to the map.
        fsm.PopState();
    }

    public override void OnCancelBuildClick()
    {
        PlaySound(SoundManager.Instance?.eraseCancelled);
        Hide();
        fsm.PopState();
    }

    private void Hide()
    {
        // Clears the markers before hiding, so the map display is emptied as well.
        UpdateCurrentBuildingMarkers(new List<BuildingMarkerInfo>());
        UI.window.Hide();
    }

    private static void PlaySound(Sound sound)
    {
        if (sound != null)
            SoundManager.Instance.PlaySound(sound);
    }

    public override void SetTutorialBuild(AssetReference imageRef, string captionKey, string windowKey, string building, bool show)
    {
        // Hiding this step only deactivates the tutorial window, and the text and image stay as
        // last set.
        if (show)
        {
            UI.window.SetTutorialImage(imageRef, captionKey, windowKey);
            UI.window.SetTutorialHighlight(building);
        }
        else
        {
            UI.window.SetTutorialHighlight(null);
        }
    }

    /// <summary>
    /// The window, obstacle, refill and station steps act only when shown, and a hide request
    /// leaves the tutorial window as it is.
    /// </summary>
    public override void SetTutorialWindow(AssetReference imageRef, string captionKey, string windowKey, string buttonKey, bool show)
    {
        if (show)
            UI.window.SetTutorialImage(imageRef, captionKey, windowKey, buttonKey);
    }

    public override void SetTutorialSendEngineer(AssetReference imageRef, string captionKey, string windowKey, bool show)
    {
        if (show)
            UI.window.SetSendEngineerLabel();
    }
    public override void SetTutorialDestroyObstacle(AssetReference imageRef, string captionKey, string windowKey, bool show)
    {
        if (show)
            UI.window.SetTutorialImage(imageRef, captionKey, windowKey);
    }

    public override void SetTutorialRefillShip(AssetReference imageRef, string captionKey, string windowKey, bool show)
    {
        if (show)
            UI.window.SetTutorialImage(imageRef, captionKey, windowKey);
    }

    public override void SetTutorialBuyStation(AssetReference imageRef, string captionKey, string windowKey, bool show)
    {
        if (show)
            UI.window.SetTutorialImage(imageRef, captionKey, windowKey);
    }
}

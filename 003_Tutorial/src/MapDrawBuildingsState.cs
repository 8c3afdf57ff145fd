/*
 * Runs the map mode in which the player marks cells for one building type and then builds on all
 * of them at once. On entering, it shows the buildings window, fills in the money display and
 * subscribes to the camera's cell hover events. Exit undoes those subscriptions, clears the
 * markers and drops the money listener. Each hovered cell is tested by CanAddMarker, and its
 * failure text is shown as help. AddMarker and RemoveMarker keep currentBuildingMarkers and the
 * window's display in step. Approve hands every marked cell to the game logic and pops the state,
 * and the tutorial setters fill in the tutorial window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AddressableAssets;

public class MapDrawBuildingsState : MapDrawState<MapDrawBuildingsUI>, IAnyMoneyListener 
{
    [NonSerialized]
    public BuildingData currentBuilding;
    [NonSerialized]
    public Point selectedCell;

    /// <summary>
    /// Created the first time a cell passes CanAddMarker; it reports money changes to OnAnyMoney
    /// until Exit destroys it.
    /// </summary>
    private EconomicEntity _listener;
    /// <summary>
    /// Message left by the latest CanAddMarker call, shown as error help when the hovered cell is
    /// rejected.
    /// </summary>
    private string _addHelpText;
    private bool _allBuilt;

    private MapDrawBuildingsUI UI => ui;

    /// <summary>Sets the building to place; call it before the state is pushed.</summary>
    public void SetBuilding(BuildingData building)
    {
        currentBuilding = building;
    }

    protected override void OnEntered() 
    {
        base.OnEntered();
        ui.Show();
        // The window gets the building before it is shown; its Init also resets the help text and
        // hides the build button and tutorial panel.
        UI.BuildingsWindow.Init(currentBuilding);
        UI.BuildingsWindow.Show();
        // The money text turns red when the player cannot afford even one building of this kind.
        if (currentBuilding != null)
            UI.BuildingsWindow.UpdateMoney(Logic.GetPlayerMoney(), Logic.HasEnoughResources(Logic.GetBuildingCost(currentBuilding), Currency.Money));
        else
            Debug.LogWarning("MapDrawBuildingsState: no building to place; call SetBuilding before pushing the state.");
        
        // Hover-in comes from the UI's camera reference and hover-out from the static camera
        // instance, so Exit must unsubscribe from these same two sources.
        UI.strategicCamera.OnCellOver += UpdateCurrentPos;

        StrategicCameraControl.instance.OnCellOut += RestoreDefaultHelp;
    }

    /// <summary>
    /// Every cell the pointer enters is run through CanAddMarker, so the help line always reflects
    /// the reason the latest hovered cell would be refused.
    /// </summary>
    private void UpdateCurrentPos(Point point)
    {
        if (CanAddMarker(point))
            UI.BuildingsWindow.showDefaultHelp();
        else
            UI.BuildingsWindow.showErrorHelp(_addHelpText);
    }

    private void RestoreDefaultHelp(Point point)
    {
        UI.BuildingsWindow.showDefaultHelp();
    }

    public override void Exit() 
    {
        UI.strategicCamera.OnCellOver -= UpdateCurrentPos;
        StrategicCameraControl.instance.OnCellOut -= RestoreDefaultHelp;
        UI.BuildingsWindow.Hide();
        // An empty list is passed, not null, because UpdateCurrentBuildingMarkers ignores null,
        // which would leave the old markers displayed.
        UpdateCurrentBuildingMarkers(new List<BuildingMarkerInfo>());
        
        // Detaching and destroying the listener stops money changes from reaching this state once
        // it has been left.
        if (_listener != null)
            _listener.RemoveAnyMoneyListener(this);
        _listener?.Destroy();
        _listener = null;
        
        base.Exit();
    }

    /// <summary>
    /// The checks run in order: no building or a cell already marked, then position, then lock,
    /// then total cost. The first two return false before _addHelpText is touched, so the previous
    /// message stays. A passing cell has side effects: it becomes selectedCell, the approve and
    /// cancel buttons appear, and this state is registered on the money listener.
    /// </summary>
    public override bool CanAddMarker(Point point) 
    {
        if (currentBuilding == null || currentBuildingMarkers.Exists(m => m.pos == point))
            return false;
        
        _addHelpText = "OK";
        
        if(!Logic.IsValidPositionForBuilding(point, currentBuilding))
        {
            _addHelpText = "Can't be placed here!";
            return false;
        }
        
        // A missing prototype gives null, and null == false is false, so only a prototype that
        // exists and is locked blocks placement.
        if(Logic.GetBuildingProto(currentBuilding.name)?.isUnlocked == false)
        {
            _addHelpText = "Building is locked";
            return false;
        }
        
        // The new marker is paid together with the ones already placed.
        var cost = Logic.GetBuildingCost(currentBuilding) * (currentBuildingMarkers.Count + 1);
        // Example: with a cost of 50 and two markers already placed, 150 money is required. The
        // money text colour below follows the same check.
        if (!Logic.HasEnoughResources(cost, Currency.Money))
        {
            UI.BuildingsWindow.moneyText.color = Color.red;
            _addHelpText = "Not enough money.";
            return false;
        }
        else
        {
            UI.BuildingsWindow.moneyText.color = Color.white;
        }
        
        _addHelpText = "OK";
        this.selectedCell = point;
        UI.BuildingsWindow.ShowArray();
        // Removing before adding means repeated passing cells do not register this state on the
        // listener more than once.
        if (_listener != null)
            _listener.RemoveAnyMoneyListener(this);
        
        _listener ??= Logic.CreateEconomicListener();
        _listener.AddAnyMoneyListener(this);
        
        return true;
    }

    protected override void AddMarker(Point point)
    {
        // A building wider or taller than one cell gets the big marker sprite; a 1×1 building gets
        // the small one.
        var spriteRef = currentBuilding.size.x > 1 || currentBuilding.size.y > 1
            ? UI.BuildingsWindow.bigMarkerSprite
            : UI.BuildingsWindow.smallMarkerSprite;
        // Duplicates are not filtered here; CanAddMarker is what refuses an already marked cell.
        currentBuildingMarkers.Add(new BuildingMarkerInfo { pos = point, spriteRef = spriteRef });
        UpdateCurrentBuildingMarkers(currentBuildingMarkers);
    }

    protected override void RemoveMarker(Point point) 
    {
        // RemoveAll drops every marker at the cell, so nothing is left even if the cell was added
        // twice.
        currentBuildingMarkers.RemoveAll(m => m.pos == point);
        UpdateCurrentBuildingMarkers(currentBuildingMarkers);
    }
    
    protected override void UpdateCurrentBuildingMarkers(List<BuildingMarkerInfo> points) 
    {
        if (points == null)
            return;
        
        // The list is stored, not copied, so later Add and RemoveAll calls change this same list.
        currentBuildingMarkers = points;
        UI.BuildingsWindow.UpdateMarkersDisplay(currentBuildingMarkers);
    }

    public void OnAnyMoney(EconomicEntity entity, EngNotation value, EngNotation maxValue)
    {
        // With no building set there is no cost to compare against, so the event is ignored.
        if (currentBuilding == null)
            return;
        // The new amount is shown, but its colour is checked against one building's cost, not
        // against all the markers.
        UI.BuildingsWindow.UpdateMoney(value, Logic.HasEnoughResources(Logic.GetBuildingCost(currentBuilding), Currency.Money));
    }

    /// <summary>Builds on every marked cell through MapLogic, which checks the cells and the cost, then leaves placement mode.</summary>
    public override void OnApproveBuildClick() 
    {
        // With no markers nothing is built and the state stays open.
        if (currentBuildingMarkers.Count == 0)
            return;
        
        Logic.PlayerBuild(currentBuilding, currentBuildingMarkers.ConvertAll(m => m.pos));
        // If SoundManager.Instance is null, PlaySound receives null and plays nothing.
        PlaySound(SoundManager.Instance?.buildingPlaced);
        
        fsm.PopState();
    }
    
    public override void OnCancelBuildClick() 
    {
        PlaySound(SoundManager.Instance?.buildingCancelled);
        fsm.PopState();
    }

    private static void PlaySound(Sound sound)
    {
        if (sound != null)
            SoundManager.Instance.PlaySound(sound);
    }

    /// <summary>
    /// Points the arrow at a place for the named building near the camera, pans there in 0.4 s, and
    /// shows or hides the arrow when the pan ends. If no place is found, the arrow is not moved,
    /// but the camera still pans to target.
    /// </summary>
    public override void SetTutorialBuild(AssetReference imageRef, string captionKey, string windowKey, string building, bool show) 
    {
        var target = Point.zero;
        if (Logic.FindPlaceForBuilding(StrategicCameraControl.instance.GetCameraPosition(), building, ref target, true))
            UI.tutorialArrow.transform.position = Settings.PointToPos(target);
        
        StrategicCameraControl.instance.FocusAt(target, 0.4f, () => UI.tutorialArrow.SetActive(show));
        
        UI.BuildingsWindow.SetWindow(imageRef, windowKey);

        // Each tutorial setter ends this way: the tutorial panel is shown and the info button
        // hidden.
        UI.BuildingsWindow.tutorialWindow.SetActive(true);
        UI.BuildingsWindow.infoButton.SetActive(false);
    }
    
    public override void SetTutorialWindow(AssetReference imageRef, string captionKey, string windowKey, string buttonKey, bool show) 
    {
        // Unlike the build step, this one only toggles the arrow and neither moves it nor pans the
        // camera.
        _allBuilt = true;
        
        UI.tutorialArrow.SetActive(show); 
        
        UI.BuildingsWindow.SetWindow(imageRef, windowKey);
        
        UI.BuildingsWindow.tutorialWindow.SetActive(true);
        UI.BuildingsWindow.infoButton.SetActive(false);
    }
    
    public override void SetTutorialSendEngineer(AssetReference imageRef, string captionKey, string windowKey, bool show) 
    {
        UI.BuildingsWindow.SetWindow(imageRef, windowKey);

        UI.BuildingsWindow.tutorialWindow.SetActive(true);
        UI.BuildingsWindow.infoButton.SetActive(false);
    }
    
    /// <summary>
    /// Like the build step, but the arrow targets an obstacle near the camera and is toggled at
    /// once, without panning.
    /// </summary>
    public override void SetTutorialDestroyObstacle(AssetReference imageRef, string captionKey, string windowKey, bool show) 
    {
        var target = Point.zero;
        if (Logic.FindObstacle(StrategicCameraControl.instance.GetCameraPosition(), ref target))
            UI.tutorialArrow.transform.position = Settings.PointToPos(target);
        _allBuilt = true;
        
        UI.tutorialArrow.SetActive(show); 

        
        UI.BuildingsWindow.SetWindow(imageRef, windowKey);

        UI.BuildingsWindow.tutorialWindow.SetActive(true);
        UI.BuildingsWindow.infoButton.SetActive(false);
    }
    
    public override void SetTutorialRefillShip(AssetReference imageRef, string captionKey, string windowKey, bool show) 
    {
        _allBuilt = true;

        UI.BuildingsWindow.SetWindow(imageRef, windowKey);

        UI.BuildingsWindow.tutorialWindow.SetActive(true);
        UI.BuildingsWindow.infoButton.SetActive(false);
    }
    
    public override void SetTutorialBuyStation(AssetReference imageRef, string captionKey, string windowKey, bool show) 
    {
        _allBuilt = true;
        
        UI.tutorialArrow.SetActive(show); 

        
        UI.BuildingsWindow.SetWindow(imageRef, windowKey);

        UI.BuildingsWindow.tutorialWindow.SetActive(true);
        UI.BuildingsWindow.infoButton.SetActive(false);
    }
}

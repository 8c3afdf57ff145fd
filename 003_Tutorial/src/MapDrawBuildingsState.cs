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

    private EconomicEntity _listener;

    protected override void OnEntered() 
    {
        UI.topUI.title.GetLocalizeStringEvent().SetEntry("MapDrawBuildingsUI_Title");

        UI.sharedUI.FullDownRightButton();
        
        UI.sharedUI.helpButton.gameObject.SetActive(false);
        
        UI.sharedUI.RightButton.onClick.AddListener(() => { ChangeState<MapDrawBuildingsInfoState>(); });
        
        UI.strategicCamera.OnCellOver += UpdateCurrentPos;

        StrategicCameraControl.instance.OnCellOut += SetDefaultArrow;
    }

    public override void Exit() 
    {
        UI.strategicCamera.OnCellOver -= UpdateCurrentPos;
        StrategicCameraControl.instance.OnCellOut -= SetDefaultArrow;
        UI.sharedUI.RightButton.onClick.RemoveAllListeners();
        
        if (_listener != null)
            _listener.RemoveAnyMoneyListener(this);
        
        base.Exit();
    }

    public override bool CanAddMarker(Point point) 
    {
        var marker = DataStore.DataModel.FieldMap.GetMarkerAt(point);
        if (marker != null && !marker.IsRemovable)
            return false;

        var blockers = currentBuilding.Blocks.Translated(point).Select(m => new LinkedPoint(m)).Where(c => 
            c.IsInBounds() && DataStore.DataModel.FieldMap.GetMarkerAt(c).IsRemovable == false 
            && DataStore.DataModel.FieldMap.GetMarkerAt(c).Template is BuildingData).ToList();
        
        _addHelpText = "OK";
        
        var rolesCount = DataStore.DataModel.CrewTracker.GetEngineersCount();
        
        if(blockers.Any() && blockers.First() != point)
        {
            _addHelpText = "Can't be placed here!";
            return false;
        }
        
        if(!_ced.IsCodonified(currentBuilding.DedType))
        {
            _addHelpText = "Building is locked";
            return false;
        }
        else if(!_ed.IsCodonified(rolesCount - 1))
        {
            _addHelpText = $"You need {rolesCount} crew member";
            return false;
        }
        else if (currentBuilding.BuildCost > DataStore.DataModel.Economic.Money && DataStore.DataModel.Economic.Money.fc.ToInt() < 100000)
        {
            UI.BuildingsWindow.moneyText.color = Color.red;
            _addHelpText = "Not enough money.";
            return false;
        }
        else
        {
            UI.BuildingsWindow.moneyText.color = DataContainer.instance.themeContainer.moneyColor;
        }
        
        _addHelpText = "OK";
        this.selectedCell = new Point(point);
        UI.BuildingsWindow.ShowArray();
        UI.sharedUI.caption.GetLocalizeStringEvent().RefreshString();
        UI.sharedUI.caption.GetLocalizeStringEvent().SetEntry("MapDrawBuildingsUI_Help2");
        UI.sharedUI.FullDownLeftRightButtons();
        if (_listener != null)
            _listener.RemoveAnyMoneyListener(this);
        
        _listener = DataStore.DataModel.Economic;
        _listener.AddAnyMoneyListener(this);
        
        return true;
    }

    protected override void AddMarker(Point point) { }

    protected override void RemoveMarker(Point point) 
    {
        var marker = DataStore.DataModel.FieldMap.GetMarkerAt(point);
        if (marker == null)
            return;
        
        DataStore.DataModel.FieldMap.RemoveMarker(marker);
    }
    
    protected override void UpdateCurrentBuildingMarkers(List<BuildingMarkerInfo> points) 
    {
        if (points == null)
            return;
        
        var topPoints = points.ConvertAll(m => m.Point);

        foreach (var markerPoint in topPoints)
        {
            RemoveMarker(markerPoint);
        }
    }

    public void OnAnyMoney(EconomicEntity entity, EngNotation value, EngNotation maxValue)
    {
        UI.BuildingsWindow.UpdateMoney(value, entity.CanSpendMoney(currentBuilding.BuildCost));
    }

    public override void OnApproveBuildClick() 
    {
        _animator.Track(1);
         
         var p = new LinkedPoint(currentBuilding, selectedCell);
         var parent = new LinkedPoint(currentBuilding, selectedCell);
         var newBuilding = (MapMarkerInfo) currentBuilding;

         foreach (var w in newBuilding.Blocks)
         {
             DataStore.DataModel.Economic.Spend(newBuilding.BuildCost / newBuilding.Blocks.Count(), m => m.Money, "BuildingPlaced");
            
             var x = p + w;
             x.parent = parent;
            
             DataStore.MainContext.CreateEntity().asBuildingMarker
                 .With(c => c.markerInfo = (MapMarkerInfo) newBuilding.Clone())
                 .With(c => c.point = x);
         }
         
         DataStore.MainContext.CreateEntity().asBuildingBuilt.built = newBuilding;
         EventBus.Call(new OnBuildingBuiltEvent()
         {
             buildingData = newBuilding
         });
    }
    
    public override void OnCancelBuildClick() 
    {
        ChangeState<MapDrawBuildingsState>();
    }

    public override void SetTutorialBuild(AssetReference imageRef, string captionKey, string windowKey, string building, bool show) 
    {
        UI.tutorialArrow.GetComponent<DirectionArroww>().Target = DataStore.MainContext.BuildingMarkers
            .Where(c => c.hasMarkerInfo && c.markerInfo.Template.DedType == building && c.markerInfo.AsTiledMapMarker.progress.choices < 1).ToList()
            .Select(m => m.point).Shuffled(new System.Random()).First();
        
        StrategicCameraControl.instance.FocusAt(UI.tutorialArrow.GetComponent<DirectionArroww>().Target, 0.4f, () => UI.tutorialArrow.SetActive(show));
        
        UI.sharedUI.CaptionString.SetEntry(captionKey);
        UI.BuildingsWindow.SetWindow(imageRef, windowKey);

        UI.BuildingsWindow.tutorialWindow.SetActive(true);
        UI.BuildingsWindow.infoButton.SetActive(false);
        UI.sharedUI.Down();
    }
    
    public override void SetTutorialWindow(AssetReference imageRef, string captionKey, string windowKey, string buttonKey, bool show) 
    {
        UI.tutorialArrow.GetComponent<DirectionArroww>().Target = DataStore.MainContext.BuildingMarkers
            .Where(c => c.hasMarkerInfo && c.markerInfo.Template.DedType == DedType.Window).ToList()
            .Select(m => m.point).Shuffled(new System.Random()).First();
        _allBuilt = true;
        
        UI.tutorialArrow.SetActive(show); 
        
        UI.sharedUI.CaptionString.SetEntry(captionKey);
        UI.BuildingsWindow.SetWindow(imageRef, windowKey);
        
        UI.BuildingsWindow.tutorialWindow.SetActive(true);
        UI.BuildingsWindow.infoButton.SetActive(false);

        UI.sharedUI.DownLeftRightButton();
        UI.sharedUI.ButtonLeftText.GetLocalizeStringEvent().SetEntry(buttonKey);
    }
    
    public override void SetTutorialSendEngineer(AssetReference imageRef, string captionKey, string windowKey, bool show) 
    {
        StrategicCameraControl.instance.FocusAt(DataStore.DataModel.CurrentMission.lifeBoatStart, 0.3f, null);
        
        UI.sharedUI.CaptionString.SetEntry(captionKey);
        UI.BuildingsWindow.SetWindow(imageRef, windowKey);

        UI.BuildingsWindow.tutorialWindow.SetActive(true);
        UI.BuildingsWindow.infoButton.SetActive(false);

        UI.sharedUI.FullDown();
    }
    
    public override void SetTutorialDestroyObstacle(AssetReference imageRef, string captionKey, string windowKey, bool show) 
    {
        UI.tutorialArrow.GetComponent<DirectionArroww>().Target = DataStore.MainContext.BuildingMarkers
                .Where(c => c.hasMarkerInfo && c.markerInfo.Template.DedType == DedType.Asteroid).ToList()
                .Select(m => m.point).Shuffled(new System.Random()).First();
        _allBuilt = true;
        
        UI.tutorialArrow.SetActive(show); 

        
        UI.sharedUI.CaptionString.SetEntry(captionKey);
        UI.BuildingsWindow.SetWindow(imageRef, windowKey);

        UI.BuildingsWindow.tutorialWindow.SetActive(true);
        UI.BuildingsWindow.infoButton.SetActive(false);

        UI.sharedUI.Down();
    }
    
    public override void SetTutorialRefillShip(AssetReference imageRef, string captionKey, string windowKey, bool show) 
    {
        _allBuilt = true;

        UI.sharedUI.CaptionString.SetEntry(captionKey);
        UI.BuildingsWindow.SetWindow(imageRef, windowKey);

        UI.BuildingsWindow.tutorialWindow.SetActive(true);
        UI.BuildingsWindow.infoButton.SetActive(false);

        UI.sharedUI.FullDownRightButton();
    }
    
    public override void SetTutorialBuyStation(AssetReference imageRef, string captionKey, string windowKey, bool show) 
    {
        UI.tutorialArrow.GetComponent<DirectionArroww>().Target = DataStore.MainContext.BuildingMarkers
                .Where(c => c.hasMarkerInfo && c.markerInfo.Template.DedType == DedType.SpacePort).ToList()
                .Select(m => m.point).Shuffled(new System.Random()).First();
        _allBuilt = true;
        
        UI.tutorialArrow.SetActive(show); 

        
        UI.sharedUI.CaptionString.SetEntry(captionKey);
        UI.BuildingsWindow.SetWindow(imageRef, windowKey);

        UI.BuildingsWindow.tutorialWindow.SetActive(true);
        UI.BuildingsWindow.infoButton.SetActive(false);

        UI.sharedUI.FullDownRightButton();
    }
}

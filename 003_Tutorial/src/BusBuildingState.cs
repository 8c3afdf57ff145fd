/*
 * Runs the building tab of the bus. On entry it shows all three tab buttons, fills the window from
 * the building database and disables camera swipes; on exit it enables them again. A row's build
 * click hands its BuildingData to MapDrawBuildingsState before pushing that state. Of the tutorial
 * hooks, only build and upgrade can show the arrow; every other hook hides it.
 */
using UnityEngine;
using UnityEngine.AddressableAssets;

public class BusBuildingState : BusDerivedState<BusBuildingUI>
{
    private string _tutorialBuilding;
    public Point selectedCell;
    
    protected override void OnEntered()
    {
        GUI.BusWindow.tabButtonBuild.gameObject.SetActive(true);
        GUI.BusWindow.tabButtonUpgrade.gameObject.SetActive(true);
        GUI.BusWindow.tabButtonResearch.gameObject.SetActive(true);
        base.OnEntered();
        // The list is filled on each entry, so the unlock flags read in BusBuildingWindow.Init
        // reflect the current map.
        GUI.window.Init(fsm.database.buildings, Logic);

        GUI.SetTutorialArrow(false);
        // Swipes stay off for as long as this state is entered; Exit is where they are enabled
        // again.
        GUI.strategicCamera.DisableSwipe();
    }

    public override void Exit()
    {
        base.Exit();
        GUI.SetTutorialArrow(false);
        GUI.strategicCamera.EnableSwipe();
    }
    
    public void OnBuildClick(BuildingData data)
    {
        // The building is set before the push so that the pushed state already holds it.
        GetState<MapDrawBuildingsState>().SetBuilding(data);
        fsm.PushState<MapDrawBuildingsState>();
    }

    public override void SetTutorialResearch(AssetReference imageRef, string captionKey, string windowKey,
        string research, bool show)
    {
        GUI.SetTutorialArrow(false);
    }

    private void OnScrollUpdated(Vector2 arg0)
    {
        HidePopup();
    }

    public override void SetTutorialUpgrade(AssetReference imageRef, string captionKey, string windowKey,
        string upgrade, bool show)
    {
        // BusBuildingUI looks the key up in the building database, so an upgrade key moves the
        // arrow only if it is also a building id.
        GUI.SetTutorialArrow(show, arg0: windowKey, key: upgrade);
    }

    public override void SetTutorialBuild(AssetReference imageRef, string captionKey, string windowKey,
        string building, bool show)
    {
        // Shows or hides the arrow at the row of the named building. If that building has no row,
        // the arrow stays where it last was.
        GUI.SetTutorialArrow(show, arg0: windowKey, key: building);
    }
    
    public override void SetTutorialSellEnergy(AssetReference imageRef, string captionKey, string windowKey, bool show)
    {
        GUI.SetTutorialArrow(false);
    }

    public override void SetTutorialWindow(AssetReference imageRef, string captionKey, string windowKey,
        string buttonKey, bool show)
    {
        GUI.SetTutorialArrow(false);
    }

    public override void SetTutorialSendEngineer(AssetReference imageRef, string captionKey, string windowKey, bool show)
    {
        GUI.SetTutorialArrow(false);
    }

    public override void SetTutorialDestroyObstacle(AssetReference imageRef, string captionKey, string windowKey,
        bool show)
    {
        GUI.SetTutorialArrow(false);
    }

    public override void SetTutorialRefillShip(AssetReference imageRef, string captionKey, string windowKey, bool show)
    {
        GUI.SetTutorialArrow(false);
    }

    public override void SetTutorialBuyStation(AssetReference imageRef, string captionKey,
        string windowKey, bool show)
    {
        GUI.SetTutorialArrow(false);
    }
}

/*
 * Runs the research tab. On entry it shows only the research tab button, fills the window from the
 * whole database and disables camera swipes; on exit it deinitialises the rows and then enables
 * swipes again. A row click buys the research through the map logic, and the ascension button is
 * forwarded to MenuState. BusResearchWindow reads the filter flag and list while it builds rows.
 * Only the research tutorial hook can show the arrow.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AddressableAssets;

public class BusResearchState : BusDerivedState<BusResearchUI>
{
    private string _tutorialResearch;
    /// <summary>
    /// When false, every row counts as displayed; when true, only pairs listed in
    /// filteredUnlockItems do.
    /// </summary>
    public bool areItemsFiltered;
    /// <summary>
    /// Pairs of research and building, with null for a research that has no building. They are
    /// compared with Tuple equality against each row's first building.
    /// </summary>
    public List<Tuple<ResearchData, BuildingData>> filteredUnlockItems = new List<Tuple<ResearchData, BuildingData>>();

    protected override void OnEntered()
    {
        GUI.BusWindow.tabButtonResearch.gameObject.SetActive(true);
        GUI.BusWindow.tabButtonBuild.gameObject.SetActive(false);
        GUI.BusWindow.tabButtonUpgrade.gameObject.SetActive(false);
        base.OnEntered();
        // Rows are rebuilt on every entry, so the ownership read through HasResearch is current.
        GUI.window.Init(fsm.database, Logic);

        GUI.SetTutorialArrow(false);
        GUI.strategicCamera.DisableSwipe();
    }

    public override void Exit()
    {
        // The rows stop listening now: an ascension takes the world down before the list's scene is gone.
        GUI.window.Deinit();
        base.Exit();
        GUI.SetTutorialArrow(false);
        GUI.strategicCamera.EnableSwipe();
    }

    public void OnResearchClick(ResearchData data)
    {
        // The purchase goes straight to the map logic; this state does not refresh the rows
        // itself.
        Logic.PlayerBuyResearch(data);
    }

    public void Ascension()
    {
        fsm.GetState<MenuState>().Ascension();
    }

    public override void SetTutorialResearch(AssetReference imageRef, string captionKey, string windowKey,
        string research, bool show)
    {
        // The key is looked up in the research database. If it names no row, the arrow keeps its
        // last position.
        GUI.SetTutorialArrow(show, arg0: windowKey, key: research);
    }

    private void OnScrollUpdated(Vector2 arg0)
    {
        HidePopup();
    }

    public override void SetTutorialUpgrade(AssetReference imageRef, string captionKey, string windowKey,
        string upgrade, bool show)
    {
        // On this tab the build, upgrade and all other hooks only hide the arrow.
        GUI.SetTutorialArrow(false);
    }

    public override void SetTutorialBuild(AssetReference imageRef, string captionKey, string windowKey,
        string building, bool show)
    {
        GUI.SetTutorialArrow(false);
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

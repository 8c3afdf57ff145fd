/*
 * Game state for the bus window's upgrade tab. On entry it shows the three tab buttons, fills the
 * window from the database and map logic, and creates an entity that listens for any upgrade, so
 * each purchase redraws the rows. Exit destroys that listener before the base exit and turns
 * camera swipe back on. Of the tutorial hooks, only the upgrade one can show the arrow; every
 * other hook hides it.
 */
using UnityEngine;
using UnityEngine.AddressableAssets;

public class BusUpgradeState : BusDerivedState<BusUpgradeUI>, IAnyUpgradeListener
{
	private string _tutorialUpgrade;
	private GameEntity _listener;
	
	protected override void OnEntered()
	{
		GUI.BusWindow.tabButtonBuild.gameObject.SetActive(true);
		GUI.BusWindow.tabButtonUpgrade.gameObject.SetActive(true);
		GUI.BusWindow.tabButtonResearch.gameObject.SetActive(true);
		base.OnEntered();
		GUI.window.Init(fsm.database, Logic);
		// Exit destroys this entity. Keeping it would leave this state subscribed to upgrade
		// events after it is left.
		_listener = Contexts.sharedInstance.game.CreateEntity();
		_listener.AddAnyUpgradeListener(this);

		GUI.SetTutorialArrow(false);
		// Swipe stays off while the tab is open and is turned back on in Exit.
		GUI.strategicCamera.DisableSwipe();
	}

	public override void Exit()
	{
		// The null-conditional call lets Exit run even when no listener was created.
		_listener?.Destroy();
		_listener = null;
		base.Exit();
		GUI.SetTutorialArrow(false);
		GUI.strategicCamera.EnableSwipe();
	}

	public void OnUpgradeClick(UpgradeData data)
	{
		// The rows are not redrawn here; OnAnyUpgrade refreshes them.
		Logic.PlayerBuyUpgrade(data);
	}

	/// <summary>A bought upgrade: the rows show the levels and costs as they are now.</summary>
	public void OnAnyUpgrade(GameEntity entity, string id, int level)
	{
		GUI.window.UpdateItems(Logic);
	}

	public override void SetTutorialBuild(AssetReference imageRef, string captionKey, string windowKey, string building, bool show)
	{
		GUI.SetTutorialArrow(false);
	}

	public override void SetTutorialUpgrade(AssetReference imageRef, string captionKey, string windowKey, string upgrade, bool show)
	{
		// The upgrade key is passed on so that SetTutorialArrow can place the arrow on that
		// upgrade's row.
		GUI.SetTutorialArrow(show, arg0: windowKey, key: upgrade);
	}

	public override void SetTutorialResearch(AssetReference imageRef, string captionKey, string windowKey, string research, bool show)
	{
		GUI.SetTutorialArrow(false);
	}

	private void OnScrollUpdated(Vector2 arg0)
	{
	}

	public override void SetTutorialSellEnergy(AssetReference imageRef, string captionKey, string windowKey, bool show)
	{
		GUI.SetTutorialArrow(false);
	}

	public override void SetTutorialWindow(AssetReference imageRef, string captionKey, string windowKey, string buttonKey, bool show)
	{
		GUI.SetTutorialArrow(false);
	}

	public override void SetTutorialSendEngineer(AssetReference imageRef, string captionKey, string windowKey, bool show)
	{
		GUI.SetTutorialArrow(false);
	}

	public override void SetTutorialDestroyObstacle(AssetReference imageRef, string captionKey, string windowKey, bool show)
	{
		GUI.SetTutorialArrow(false);
	}

	public override void SetTutorialRefillShip(AssetReference imageRef, string captionKey, string windowKey, bool show)
	{
		GUI.SetTutorialArrow(false);
	}

	public override void SetTutorialBuyStation(AssetReference imageRef, string captionKey, string windowKey, bool show)
	{
		GUI.SetTutorialArrow(false);
	}
}

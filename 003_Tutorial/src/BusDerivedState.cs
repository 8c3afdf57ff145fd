/*
 * Base for game states that show their UI on entry, hide it while another state is pushed above
 * them, and show it again on resume. Subclasses implement one tutorial hook for each kind of step:
 * research, upgrade, build, selling energy, windows, sending engineers, destroying obstacles,
 * refilling ships and buying stations. Each hook takes an image reference, caption and window
 * keys, and a show flag.
 */
using UnityEngine;
using UnityEngine.AddressableAssets;

public abstract class BusDerivedState<T> : GameState<T>, ITutorialState where T : StateUI
{
	/// <summary>The state's UI (the tab's scene UI).</summary>
	protected T GUI => ui;

	protected override void OnEntered()
	{
		base.OnEntered();
		GUI.Show();
	}

	public override void Exit()
	{
		base.Exit();
	}

	/// <summary>Hides the list while a state above it (placement, ascension) runs, and shows it again.</summary>
	public override void Pause()
	{
		// The base pause runs first and the UI is hidden afterwards; Resume keeps the same order,
		// base first and then the UI.
		base.Pause();
		GUI.Hide();
	}

	public override void Resume()
	{
		base.Resume();
		// Shows the UI again because Pause hid it; without this call the screen would stay hidden
		// after the state above is popped.
		GUI.Show();
	}

	/// <summary>Hides the help popup of a list item; no item shows one yet.</summary>
	protected void HidePopup()
	{
	}

	/// <summary>
	/// The string after the keys names the research, upgrade or building to point at, and show
	/// selects whether the hint appears or is removed.
	/// </summary>
	public abstract void SetTutorialResearch(AssetReference imageRef, string captionKey, string windowKey, string research, bool show);

	public abstract void SetTutorialUpgrade(AssetReference imageRef, string captionKey, string windowKey, string upgrade, bool show);

	public abstract void SetTutorialBuild(AssetReference imageRef, string captionKey, string windowKey, string building, bool show);

	public abstract void SetTutorialSellEnergy(AssetReference imageRef, string captionKey, string windowKey, bool show);

	public abstract void SetTutorialWindow(AssetReference imageRef, string captionKey, string windowKey, string buttonKey, bool show);

	public abstract void SetTutorialSendEngineer(AssetReference imageRef, string captionKey, string windowKey, bool show);

	public abstract void SetTutorialDestroyObstacle(AssetReference imageRef, string captionKey, string windowKey, bool show);

	public abstract void SetTutorialRefillShip(AssetReference imageRef, string captionKey, string windowKey, bool show);

	public abstract void SetTutorialBuyStation(AssetReference imageRef, string captionKey, string windowKey, bool show);

	protected void SetTutorialArrow(RectTransform arrow, Vector3 position, bool show)
	{
	}

	protected void UpdateBuildingTutorialArrow(int visibility, Vector3 pos, RectTransform tutorialArrow, RectTransform tutorialArrowSwipe, RectTransform scroll)
	{
	}

	protected static Rect RectTransformToScreenSpace(RectTransform transform)
	{
		return default(Rect);
	}
}

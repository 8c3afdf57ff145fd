using UnityEngine;
using UnityEngine.AddressableAssets;

public abstract class BusDerivedState<T> : GameState<T>, ITutorialState where T : StateUI
{
	protected override void OnEntered()
	{
	}

	public override void Exit()
	{
	}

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

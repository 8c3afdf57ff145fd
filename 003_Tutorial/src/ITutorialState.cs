/*
 * Tutorial prompt surface: each method shows or hides, by its show flag, a prompt for one kind of
 * action, given an addressable image reference plus caption and window keys. The research, upgrade
 * and build prompts also name their target by string, and the window prompt takes a button key.
 * The sell energy, send engineer, destroy obstacle, refill ship and buy station prompts carry no
 * target.
 */
using UnityEngine;
using UnityEngine.AddressableAssets;

public interface ITutorialState
{
    void SetTutorialResearch(
        AssetReference imageRef, string captionKey, string windowKey, string research, bool show);

    void SetTutorialUpgrade(
        AssetReference imageRef, string captionKey, string windowKey, string upgrade, bool show);

    void SetTutorialBuild(
        AssetReference imageRef, string captionKey, string windowKey, string building, bool show);

    void SetTutorialSellEnergy(AssetReference imageRef, string captionKey, string windowKey, bool show);

    void SetTutorialWindow(
        AssetReference imageRef, string captionKey, string windowKey, string buttonKey, bool show);

    void SetTutorialSendEngineer(AssetReference imageRef, string captionKey, string windowKey, bool show);

    void SetTutorialDestroyObstacle(AssetReference imageRef, string captionKey, string windowKey, bool show);

    void SetTutorialRefillShip(AssetReference imageRef, string captionKey, string windowKey, bool show);

    void SetTutorialBuyStation(AssetReference imageRef, string captionKey, string windowKey, bool show);
}

/// <summary>
/// Bundles the game-context event systems into one Feature titled "Game Event Systems". Order
/// matters within a pass: the Any broadcast systems come first. So when Active is added,
/// AnyActiveEventSystem notifies global listeners before ActiveEventSystem notifies the entity's
/// own listeners. Each system is constructed here, so its collector starts recording changes from
/// this point.
/// </summary>
public sealed class GameEventSystems : Feature {

    public GameEventSystems(Contexts contexts) : base("Game Event Systems") {
        Add(new AnyActiveEventSystem(contexts));
        Add(new AnyBuildingEventSystem(contexts));
        Add(new AnyBuildingProtoEventSystem(contexts));
        Add(new AnyBuildingRemovedEventSystem(contexts));
        Add(new AnyBuildingRemovedInfoEventSystem(contexts));
        Add(new AnyEngineerSentEventEventSystem(contexts));
        Add(new AnyObstacleEventSystem(contexts));
        Add(new AnyRefillEventEventSystem(contexts));
        Add(new AnyResearchEventSystem(contexts));
        Add(new AnySaveGameEventSystem(contexts));
        Add(new AnySellEnergyEventEventSystem(contexts));
        Add(new AnyStationEventSystem(contexts));
        Add(new AnySuperShipActiveEventSystem(contexts));
        Add(new AnyUpgradeEventSystem(contexts));
        Add(new ActiveEventSystem(contexts));
        Add(new AscensionEventSystem(contexts));
        Add(new GameAnyTimerEventSystem(contexts));
        Add(new GameAnyTimerStoppedEventSystem(contexts));
        Add(new GameTimerStoppedEventSystem(contexts));
        Add(new OreConverterEventSystem(contexts));
        Add(new ShipEventSystem(contexts));
        Add(new TutorialEventSystem(contexts));
    }
}

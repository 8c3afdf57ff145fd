/*
 * Maps each game component to a fixed integer slot and keeps three parallel tables that must agree
 * slot for slot: the named constants, componentNames and componentTypes. An entity stores and
 * finds a component by its slot, so the constant, the name at that position and the type at that
 * position all describe the same component. For example, Building is 18, componentNames[18] is
 * "Building" and componentTypes[18] is BuildingComponent. TotalComponents gives how many slots
 * exist and must equal the length of both arrays.
 */
using Entitas;

/// <summary>
/// Holds only constants and static read-only arrays, so every caller sees the same layout. Adding a
/// component means inserting it at the same position in all three lists and renumbering the
/// constants that follow.
/// </summary>
public static class GameComponentsLookup {
    /// <summary>
    /// Indices run from 0 with no gaps. Reordering them changes which array entry each index
    /// selects, so the constants and the arrays must move together.
    /// </summary>
    public const int Active = 0;
    public const int ActiveListener = 1;
    public const int AnyActiveListener = 2;
    public const int AnyBuildingListener = 3;
    public const int AnyBuildingProtoListener = 4;
    public const int AnyBuildingRemovedInfoListener = 5;
    public const int AnyBuildingRemovedListener = 6;
    public const int AnyEngineerSentEventListener = 7;
    public const int AnyObstacleListener = 8;
    public const int AnyRefillEventListener = 9;
    public const int AnyResearchListener = 10;
    public const int AnySaveGameListener = 11;
    public const int AnySellEnergyEventListener = 12;
    public const int AnyStationListener = 13;
    public const int AnySuperShipActiveListener = 14;
    public const int AnyUpgradeListener = 15;
    /// <summary>
    /// Numbering carries straight on after the listener entries, so Ascension at 16 reads
    /// componentNames[16] and componentTypes[16].
    /// </summary>
    public const int Ascension = 16;
    public const int AscensionListener = 17;
    public const int Building = 18;
    public const int BuildingLink = 19;
    public const int BuildingProto = 20;
    public const int BuildingRemovedInfo = 21;
    public const int Cell = 22;
    public const int CurrentTick = 23;
    public const int Engineers = 24;
    public const int EngineerSentEvent = 25;
    public const int GameAnyTimerListener = 26;
    public const int GameAnyTimerStoppedListener = 27;
    public const int GameTimerStoppedListener = 28;
    public const int Map = 29;
    public const int Obstacle = 30;
    public const int OreConverter = 31;
    public const int OreConverterListener = 32;
    public const int Position = 33;
    public const int Refiller = 34;
    public const int RefillEvent = 35;
    public const int Research = 36;
    public const int SaveGame = 37;
    public const int SellEnergyEvent = 38;
    public const int Ship = 39;
    public const int ShipListener = 40;
    public const int Station = 41;
    public const int SuperShipActive = 42;
    public const int Timer = 43;
    public const int TimerStopped = 44;
    public const int Tutorial = 45;
    public const int TutorialListener = 46;
    public const int Upgrade = 47;

    /// <summary>
    /// Equals the highest index plus one (47 + 1). Any storage sized from this count has room for
    /// exactly these 48 slots, so a component added without raising it would have no place to go.
    /// </summary>
    public const int TotalComponents = 48;

    /// <summary>
    /// Uses the same order as the constants, so a name can be read back from an index, for example
    /// componentNames[Timer] gives "Timer". A name that drifts out of place labels the wrong
    /// component.
    /// </summary>
    public static readonly string[] componentNames = {
        "Active",
        "ActiveListener",
        "AnyActiveListener",
        "AnyBuildingListener",
        "AnyBuildingProtoListener",
        "AnyBuildingRemovedInfoListener",
        "AnyBuildingRemovedListener",
        "AnyEngineerSentEventListener",
        "AnyObstacleListener",
        "AnyRefillEventListener",
        "AnyResearchListener",
        "AnySaveGameListener",
        "AnySellEnergyEventListener",
        "AnyStationListener",
        "AnySuperShipActiveListener",
        "AnyUpgradeListener",
        "Ascension",
        "AscensionListener",
        "Building",
        "BuildingLink",
        "BuildingProto",
        "BuildingRemovedInfo",
        "Cell",
        "CurrentTick",
        "Engineers",
        "EngineerSentEvent",
        "GameAnyTimerListener",
        "GameAnyTimerStoppedListener",
        "GameTimerStoppedListener",
        "Map",
        "Obstacle",
        "OreConverter",
        "OreConverterListener",
        "Position",
        "Refiller",
        "RefillEvent",
        "Research",
        "SaveGame",
        "SellEnergyEvent",
        "Ship",
        "ShipListener",
        "Station",
        "SuperShipActive",
        "Timer",
        "TimerStopped",
        "Tutorial",
        "TutorialListener",
        "Upgrade"
    };

    /// <summary>
    /// Parallel to componentNames, so componentTypes[i] is the class stored at slot i. A mismatch
    /// here gives a slot that a typed accessor then casts to the wrong class.
    /// </summary>
    public static readonly System.Type[] componentTypes = {
        typeof(ActiveComponent),
        typeof(ActiveListenerComponent),
        typeof(AnyActiveListenerComponent),
        typeof(AnyBuildingListenerComponent),
        typeof(AnyBuildingProtoListenerComponent),
        typeof(AnyBuildingRemovedInfoListenerComponent),
        typeof(AnyBuildingRemovedListenerComponent),
        typeof(AnyEngineerSentEventListenerComponent),
        typeof(AnyObstacleListenerComponent),
        typeof(AnyRefillEventListenerComponent),
        typeof(AnyResearchListenerComponent),
        typeof(AnySaveGameListenerComponent),
        typeof(AnySellEnergyEventListenerComponent),
        typeof(AnyStationListenerComponent),
        typeof(AnySuperShipActiveListenerComponent),
        typeof(AnyUpgradeListenerComponent),
        typeof(AscensionComponent),
        typeof(AscensionListenerComponent),
        typeof(BuildingComponent),
        typeof(BuildingLinkComponent),
        typeof(BuildingProtoComponent),
        typeof(BuildingRemovedInfoComponent),
        typeof(CellComponent),
        typeof(CurrentTickComponent),
        typeof(EngineersComponent),
        typeof(EngineerSentEventComponent),
        typeof(GameAnyTimerListenerComponent),
        typeof(GameAnyTimerStoppedListenerComponent),
        typeof(GameTimerStoppedListenerComponent),
        typeof(MapComponent),
        typeof(ObstacleComponent),
        typeof(OreConverterComponent),
        typeof(OreConverterListenerComponent),
        typeof(PositionComponent),
        typeof(RefillerComponent),
        typeof(RefillEventComponent),
        typeof(ResearchComponent),
        typeof(SaveGameComponent),
        typeof(SellEnergyEventComponent),
        typeof(ShipComponent),
        typeof(ShipListenerComponent),
        typeof(StationComponent),
        typeof(SuperShipActiveComponent),
        typeof(TimerComponent),
        typeof(TimerStoppedComponent),
        typeof(TutorialComponent),
        typeof(TutorialListenerComponent),
        typeof(UpgradeComponent)
    };
}

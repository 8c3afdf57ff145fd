/*
 * Provides the cached component filters that game code uses to select entities from the game
 * context, one static property per game component, plus pass-through builders for combined
 * filters. Every property builds its matcher on first read from a single component index in
 * GameComponentsLookup and returns that same object afterwards. Listener properties also attach
 * the name table from GameComponentsLookup; plain properties do not. GameContext reads Ascension,
 * CurrentTick, Engineers, Map, SuperShipActive and Tutorial through these properties to find its
 * single-entity components.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

public sealed class GameMatcher {

    /// <summary>
    /// Backing cache with one private field per property below; each stays null until its property
    /// is first read, and the null test in the getter alone decides whether to build.
    /// </summary>
    static IMatcher<GameEntity> _matcherActive;
    static IMatcher<GameEntity> _matcherActiveListener;
    static IMatcher<GameEntity> _matcherAnyActiveListener;
    static IMatcher<GameEntity> _matcherAnyBuildingListener;
    static IMatcher<GameEntity> _matcherAnyBuildingProtoListener;
    static IMatcher<GameEntity> _matcherAnyBuildingRemovedInfoListener;
    static IMatcher<GameEntity> _matcherAnyBuildingRemovedListener;
    static IMatcher<GameEntity> _matcherAnyEngineerSentEventListener;
    static IMatcher<GameEntity> _matcherAnyObstacleListener;
    static IMatcher<GameEntity> _matcherAnyRefillEventListener;
    static IMatcher<GameEntity> _matcherAnyResearchListener;
    static IMatcher<GameEntity> _matcherAnySaveGameListener;
    static IMatcher<GameEntity> _matcherAnySellEnergyEventListener;
    static IMatcher<GameEntity> _matcherAnyStationListener;
    static IMatcher<GameEntity> _matcherAnySuperShipActiveListener;
    static IMatcher<GameEntity> _matcherAnyUpgradeListener;
    static IMatcher<GameEntity> _matcherAscension;
    static IMatcher<GameEntity> _matcherAscensionListener;
    static IMatcher<GameEntity> _matcherBuilding;
    static IMatcher<GameEntity> _matcherBuildingLink;
    static IMatcher<GameEntity> _matcherBuildingProto;
    static IMatcher<GameEntity> _matcherBuildingRemovedInfo;
    static IMatcher<GameEntity> _matcherCell;
    static IMatcher<GameEntity> _matcherCurrentTick;
    static IMatcher<GameEntity> _matcherEngineerSentEvent;
    static IMatcher<GameEntity> _matcherEngineers;
    static IMatcher<GameEntity> _matcherGameAnyTimerListener;
    static IMatcher<GameEntity> _matcherGameAnyTimerStoppedListener;
    static IMatcher<GameEntity> _matcherGameTimerStoppedListener;
    static IMatcher<GameEntity> _matcherMap;
    static IMatcher<GameEntity> _matcherObstacle;
    static IMatcher<GameEntity> _matcherOreConverter;
    static IMatcher<GameEntity> _matcherOreConverterListener;
    static IMatcher<GameEntity> _matcherPosition;
    static IMatcher<GameEntity> _matcherRefillEvent;
    static IMatcher<GameEntity> _matcherRefiller;
    static IMatcher<GameEntity> _matcherResearch;
    static IMatcher<GameEntity> _matcherSaveGame;
    static IMatcher<GameEntity> _matcherSellEnergyEvent;
    static IMatcher<GameEntity> _matcherShip;
    static IMatcher<GameEntity> _matcherShipListener;
    static IMatcher<GameEntity> _matcherStation;
    static IMatcher<GameEntity> _matcherSuperShipActive;
    static IMatcher<GameEntity> _matcherTimer;
    static IMatcher<GameEntity> _matcherTimerStopped;
    static IMatcher<GameEntity> _matcherTutorial;
    static IMatcher<GameEntity> _matcherTutorialListener;
    static IMatcher<GameEntity> _matcherUpgrade;

    /// <summary>
    /// Plain matcher: selects entities by presence of the Active component alone, whatever data the
    /// component holds.
    /// </summary>
    public static IMatcher<GameEntity> Active {
        get {
            if(_matcherActive == null) {
                // With one index, AllOf and AnyOf would accept the same entities; AllOf is the
                // form used by every property here.
                _matcherActive = Matcher<GameEntity>.AllOf(GameComponentsLookup.Active);
            }

            return _matcherActive;
        }
    }

    /// <summary>
    /// Same single-index filter as a plain matcher; the only addition is the attached name table,
    /// which lets the matcher's text form show component names instead of raw indices.
    /// </summary>
    public static IMatcher<GameEntity> ActiveListener {
        get {
            if(_matcherActiveListener == null) {
                // AllOf returns the IAllOfMatcher interface, which does not expose componentNames,
                // hence the cast to the concrete Matcher before setting it.
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.ActiveListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                // The field is assigned only after the names are attached, so the cache only ever
                // holds a fully prepared matcher.
                _matcherActiveListener = matcher;
            }

            return _matcherActiveListener;
        }
    }

    /// <summary>
    /// The Any prefix belongs to the component's name; the test itself is still all-of on that one
    /// index, not an any-of over several.
    /// </summary>
    public static IMatcher<GameEntity> AnyActiveListener {
        get {
            if(_matcherAnyActiveListener == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.AnyActiveListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherAnyActiveListener = matcher;
            }

            return _matcherAnyActiveListener;
        }
    }

    /// <summary>
    /// The name table assigned here is the same array every listener matcher in this class
    /// receives, looked up by component index.
    /// </summary>
    public static IMatcher<GameEntity> AnyBuildingListener {
        get {
            if(_matcherAnyBuildingListener == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.AnyBuildingListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherAnyBuildingListener = matcher;
            }

            return _matcherAnyBuildingListener;
        }
    }

    /// <summary>
    /// Matches on AnyBuildingProtoListener only and says nothing about BuildingProto on the same
    /// entity; requiring both needs AllOf with both matchers.
    /// </summary>
    public static IMatcher<GameEntity> AnyBuildingProtoListener {
        get {
            if(_matcherAnyBuildingProtoListener == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.AnyBuildingProtoListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherAnyBuildingProtoListener = matcher;
            }

            return _matcherAnyBuildingProtoListener;
        }
    }

    /// <summary>
    /// Uses its own index, separate from BuildingRemovedInfo, so the two groups can differ in
    /// membership.
    /// </summary>
    public static IMatcher<GameEntity> AnyBuildingRemovedInfoListener {
        get {
            if(_matcherAnyBuildingRemovedInfoListener == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.AnyBuildingRemovedInfoListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherAnyBuildingRemovedInfoListener = matcher;
            }

            return _matcherAnyBuildingRemovedInfoListener;
        }
    }

    /// <summary>
    /// Distinct from AnyBuildingRemovedInfoListener above: different lookup index and cached field,
    /// so each is built and cached on its own.
    /// </summary>
    public static IMatcher<GameEntity> AnyBuildingRemovedListener {
        get {
            if(_matcherAnyBuildingRemovedListener == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.AnyBuildingRemovedListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherAnyBuildingRemovedListener = matcher;
            }

            return _matcherAnyBuildingRemovedListener;
        }
    }

    /// <summary>
    /// Selects holders of the listener; the event component itself is matched by EngineerSentEvent
    /// further down.
    /// </summary>
    public static IMatcher<GameEntity> AnyEngineerSentEventListener {
        get {
            if(_matcherAnyEngineerSentEventListener == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.AnyEngineerSentEventListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherAnyEngineerSentEventListener = matcher;
            }

            return _matcherAnyEngineerSentEventListener;
        }
    }

    /// <summary>
    /// Matches entities carrying AnyObstacleListener, whether or not they also have an Obstacle
    /// component.
    /// </summary>
    public static IMatcher<GameEntity> AnyObstacleListener {
        get {
            if(_matcherAnyObstacleListener == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.AnyObstacleListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherAnyObstacleListener = matcher;
            }

            return _matcherAnyObstacleListener;
        }
    }

    /// <summary>
    /// Its cache field is private, so nothing outside this class can reset it and the instance
    /// persists once built.
    /// </summary>
    public static IMatcher<GameEntity> AnyRefillEventListener {
        get {
            if(_matcherAnyRefillEventListener == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.AnyRefillEventListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherAnyRefillEventListener = matcher;
            }

            return _matcherAnyRefillEventListener;
        }
    }

    public static IMatcher<GameEntity> AnyResearchListener {
        get {
            if(_matcherAnyResearchListener == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.AnyResearchListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherAnyResearchListener = matcher;
            }

            return _matcherAnyResearchListener;
        }
    }

    public static IMatcher<GameEntity> AnySaveGameListener {
        get {
            if(_matcherAnySaveGameListener == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.AnySaveGameListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherAnySaveGameListener = matcher;
            }

            return _matcherAnySaveGameListener;
        }
    }

    public static IMatcher<GameEntity> AnySellEnergyEventListener {
        get {
            if(_matcherAnySellEnergyEventListener == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.AnySellEnergyEventListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherAnySellEnergyEventListener = matcher;
            }

            return _matcherAnySellEnergyEventListener;
        }
    }

    public static IMatcher<GameEntity> AnyStationListener {
        get {
            if(_matcherAnyStationListener == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.AnyStationListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherAnyStationListener = matcher;
            }

            return _matcherAnyStationListener;
        }
    }

    /// <summary>
    /// Tests for the listener component, not for the SuperShipActive flag that
    /// GameContext.isSuperShipActive reads.
    /// </summary>
    public static IMatcher<GameEntity> AnySuperShipActiveListener {
        get {
            if(_matcherAnySuperShipActiveListener == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.AnySuperShipActiveListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherAnySuperShipActiveListener = matcher;
            }

            return _matcherAnySuperShipActiveListener;
        }
    }

    /// <summary>
    /// Last of the Any listener matchers; all of them follow the same build, cast, name and cache
    /// sequence.
    /// </summary>
    public static IMatcher<GameEntity> AnyUpgradeListener {
        get {
            if(_matcherAnyUpgradeListener == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.AnyUpgradeListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherAnyUpgradeListener = matcher;
            }

            return _matcherAnyUpgradeListener;
        }
    }

    /// <summary>
    /// GameContext.ascensionEntity gets its group through this matcher, so any entity accepted here
    /// counts toward that getter's single-entity limit.
    /// </summary>
    public static IMatcher<GameEntity> Ascension {
        get {
            if(_matcherAscension == null) {
                _matcherAscension = Matcher<GameEntity>.AllOf(GameComponentsLookup.Ascension);
            }

            return _matcherAscension;
        }
    }

    /// <summary>
    /// Separate index from Ascension: an entity holding only this listener is outside the Ascension
    /// group and does not affect GameContext.ascensionEntity.
    /// </summary>
    public static IMatcher<GameEntity> AscensionListener {
        get {
            if(_matcherAscensionListener == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.AscensionListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherAscensionListener = matcher;
            }

            return _matcherAscensionListener;
        }
    }

    /// <summary>
    /// No names are attached to plain matchers such as this one, so its text form lists the numeric
    /// index.
    /// </summary>
    public static IMatcher<GameEntity> Building {
        get {
            if(_matcherBuilding == null) {
                _matcherBuilding = Matcher<GameEntity>.AllOf(GameComponentsLookup.Building);
            }

            return _matcherBuilding;
        }
    }

    /// <summary>
    /// Matches BuildingLink holders only; an entity with a link but no Building component still
    /// passes.
    /// </summary>
    public static IMatcher<GameEntity> BuildingLink {
        get {
            if(_matcherBuildingLink == null) {
                _matcherBuildingLink = Matcher<GameEntity>.AllOf(GameComponentsLookup.BuildingLink);
            }

            return _matcherBuildingLink;
        }
    }

    public static IMatcher<GameEntity> BuildingProto {
        get {
            if(_matcherBuildingProto == null) {
                _matcherBuildingProto = Matcher<GameEntity>.AllOf(GameComponentsLookup.BuildingProto);
            }

            return _matcherBuildingProto;
        }
    }

    public static IMatcher<GameEntity> BuildingRemovedInfo {
        get {
            if(_matcherBuildingRemovedInfo == null) {
                _matcherBuildingRemovedInfo = Matcher<GameEntity>.AllOf(GameComponentsLookup.BuildingRemovedInfo);
            }

            return _matcherBuildingRemovedInfo;
        }
    }

    /// <summary>
    /// Cell presence filter; to require a Cell together with a Position, pass both properties to
    /// AllOf(params IMatcher) below.
    /// </summary>
    public static IMatcher<GameEntity> Cell {
        get {
            if(_matcherCell == null) {
                _matcherCell = Matcher<GameEntity>.AllOf(GameComponentsLookup.Cell);
            }

            return _matcherCell;
        }
    }

    /// <summary>
    /// Used by GameContext.currentTickEntity; more than one entity matching here makes that lookup
    /// throw.
    /// </summary>
    public static IMatcher<GameEntity> CurrentTick {
        get {
            if(_matcherCurrentTick == null) {
                _matcherCurrentTick = Matcher<GameEntity>.AllOf(GameComponentsLookup.CurrentTick);
            }

            return _matcherCurrentTick;
        }
    }

    /// <summary>
    /// Matches the event component itself; AnyEngineerSentEventListener above matches the listener
    /// side.
    /// </summary>
    public static IMatcher<GameEntity> EngineerSentEvent {
        get {
            if(_matcherEngineerSentEvent == null) {
                _matcherEngineerSentEvent = Matcher<GameEntity>.AllOf(GameComponentsLookup.EngineerSentEvent);
            }

            return _matcherEngineerSentEvent;
        }
    }

    /// <summary>
    /// Backs GameContext.engineersEntity; the free and max-free values in the component play no
    /// part in matching.
    /// </summary>
    public static IMatcher<GameEntity> Engineers {
        get {
            if(_matcherEngineers == null) {
                _matcherEngineers = Matcher<GameEntity>.AllOf(GameComponentsLookup.Engineers);
            }

            return _matcherEngineers;
        }
    }

    /// <summary>
    /// The Game prefix is part of the component's name in GameComponentsLookup; the build steps
    /// match the other listeners.
    /// </summary>
    public static IMatcher<GameEntity> GameAnyTimerListener {
        get {
            if(_matcherGameAnyTimerListener == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.GameAnyTimerListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherGameAnyTimerListener = matcher;
            }

            return _matcherGameAnyTimerListener;
        }
    }

    public static IMatcher<GameEntity> GameAnyTimerStoppedListener {
        get {
            if(_matcherGameAnyTimerStoppedListener == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.GameAnyTimerStoppedListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherGameAnyTimerStoppedListener = matcher;
            }

            return _matcherGameAnyTimerStoppedListener;
        }
    }

    /// <summary>
    /// There are three timer listener matchers, each on its own index: any-timer, any-timer-stopped
    /// and timer-stopped.
    /// </summary>
    public static IMatcher<GameEntity> GameTimerStoppedListener {
        get {
            if(_matcherGameTimerStoppedListener == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.GameTimerStoppedListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherGameTimerStoppedListener = matcher;
            }

            return _matcherGameTimerStoppedListener;
        }
    }

    /// <summary>
    /// Backs GameContext.mapEntity; matches on presence of Map, not on its id value.
    /// </summary>
    public static IMatcher<GameEntity> Map {
        get {
            if(_matcherMap == null) {
                _matcherMap = Matcher<GameEntity>.AllOf(GameComponentsLookup.Map);
            }

            return _matcherMap;
        }
    }

    public static IMatcher<GameEntity> Obstacle {
        get {
            if(_matcherObstacle == null) {
                _matcherObstacle = Matcher<GameEntity>.AllOf(GameComponentsLookup.Obstacle);
            }

            return _matcherObstacle;
        }
    }

    public static IMatcher<GameEntity> OreConverter {
        get {
            if(_matcherOreConverter == null) {
                _matcherOreConverter = Matcher<GameEntity>.AllOf(GameComponentsLookup.OreConverter);
            }

            return _matcherOreConverter;
        }
    }

    /// <summary>
    /// An entity can be in this group without being in the OreConverter group, since the indices
    /// differ.
    /// </summary>
    public static IMatcher<GameEntity> OreConverterListener {
        get {
            if(_matcherOreConverterListener == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.OreConverterListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherOreConverterListener = matcher;
            }

            return _matcherOreConverterListener;
        }
    }

    /// <summary>
    /// Presence of Position only; the component's values are not tested.
    /// </summary>
    public static IMatcher<GameEntity> Position {
        get {
            if(_matcherPosition == null) {
                _matcherPosition = Matcher<GameEntity>.AllOf(GameComponentsLookup.Position);
            }

            return _matcherPosition;
        }
    }

    public static IMatcher<GameEntity> RefillEvent {
        get {
            if(_matcherRefillEvent == null) {
                _matcherRefillEvent = Matcher<GameEntity>.AllOf(GameComponentsLookup.RefillEvent);
            }

            return _matcherRefillEvent;
        }
    }

    public static IMatcher<GameEntity> Refiller {
        get {
            if(_matcherRefiller == null) {
                _matcherRefiller = Matcher<GameEntity>.AllOf(GameComponentsLookup.Refiller);
            }

            return _matcherRefiller;
        }
    }

    public static IMatcher<GameEntity> Research {
        get {
            if(_matcherResearch == null) {
                _matcherResearch = Matcher<GameEntity>.AllOf(GameComponentsLookup.Research);
            }

            return _matcherResearch;
        }
    }

    public static IMatcher<GameEntity> SaveGame {
        get {
            if(_matcherSaveGame == null) {
                _matcherSaveGame = Matcher<GameEntity>.AllOf(GameComponentsLookup.SaveGame);
            }

            return _matcherSaveGame;
        }
    }

    public static IMatcher<GameEntity> SellEnergyEvent {
        get {
            if(_matcherSellEnergyEvent == null) {
                _matcherSellEnergyEvent = Matcher<GameEntity>.AllOf(GameComponentsLookup.SellEnergyEvent);
            }

            return _matcherSellEnergyEvent;
        }
    }

    public static IMatcher<GameEntity> Ship {
        get {
            if(_matcherShip == null) {
                _matcherShip = Matcher<GameEntity>.AllOf(GameComponentsLookup.Ship);
            }

            return _matcherShip;
        }
    }

    /// <summary>
    /// Differs from Ship only in its index and the attached name table.
    /// </summary>
    public static IMatcher<GameEntity> ShipListener {
        get {
            if(_matcherShipListener == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.ShipListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherShipListener = matcher;
            }

            return _matcherShipListener;
        }
    }

    public static IMatcher<GameEntity> Station {
        get {
            if(_matcherStation == null) {
                _matcherStation = Matcher<GameEntity>.AllOf(GameComponentsLookup.Station);
            }

            return _matcherStation;
        }
    }

    /// <summary>
    /// GameContext.isSuperShipActive reads its group through this matcher, so that getter is true
    /// exactly when this matcher accepts one entity.
    /// </summary>
    public static IMatcher<GameEntity> SuperShipActive {
        get {
            if(_matcherSuperShipActive == null) {
                _matcherSuperShipActive = Matcher<GameEntity>.AllOf(GameComponentsLookup.SuperShipActive);
            }

            return _matcherSuperShipActive;
        }
    }

    public static IMatcher<GameEntity> Timer {
        get {
            if(_matcherTimer == null) {
                _matcherTimer = Matcher<GameEntity>.AllOf(GameComponentsLookup.Timer);
            }

            return _matcherTimer;
        }
    }

    /// <summary>
    /// Separate index from Timer: an entity with a Timer is in this group only if it also carries
    /// TimerStopped.
    /// </summary>
    public static IMatcher<GameEntity> TimerStopped {
        get {
            if(_matcherTimerStopped == null) {
                _matcherTimerStopped = Matcher<GameEntity>.AllOf(GameComponentsLookup.TimerStopped);
            }

            return _matcherTimerStopped;
        }
    }

    /// <summary>
    /// Backs GameContext.tutorialEntity; matching ignores the stage value.
    /// </summary>
    public static IMatcher<GameEntity> Tutorial {
        get {
            if(_matcherTutorial == null) {
                _matcherTutorial = Matcher<GameEntity>.AllOf(GameComponentsLookup.Tutorial);
            }

            return _matcherTutorial;
        }
    }

    public static IMatcher<GameEntity> TutorialListener {
        get {
            if(_matcherTutorialListener == null) {
                var matcher = (Matcher<GameEntity>)Matcher<GameEntity>.AllOf(GameComponentsLookup.TutorialListener);
                matcher.componentNames = GameComponentsLookup.componentNames;
                _matcherTutorialListener = matcher;
            }

            return _matcherTutorialListener;
        }
    }

    /// <summary>
    /// Final cached property; the methods that follow build a new matcher on every call instead of
    /// caching.
    /// </summary>
    public static IMatcher<GameEntity> Upgrade {
        get {
            if(_matcherUpgrade == null) {
                _matcherUpgrade = Matcher<GameEntity>.AllOf(GameComponentsLookup.Upgrade);
            }

            return _matcherUpgrade;
        }
    }

    /// <summary>
    /// An entity qualifies only with every listed component, e.g.
    /// AllOf(GameComponentsLookup.Building, GameComponentsLookup.Position) rejects an entity
    /// holding just Position. The returned interface lets AnyOf or NoneOf be chained.
    /// </summary>
    public static IAllOfMatcher<GameEntity> AllOf(params int[] indices) {
        return Matcher<GameEntity>.AllOf(indices);
    }

    /// <summary>
    /// Merges the index lists of the given matchers into one all-of test, e.g.
    /// AllOf(GameMatcher.Cell, GameMatcher.Obstacle) accepts only entities with both components.
    /// </summary>
    public static IAllOfMatcher<GameEntity> AllOf(params IMatcher<GameEntity>[] matchers) {
        return Matcher<GameEntity>.AllOf(matchers);
    }

    /// <summary>
    /// Any-of over raw indices: one listed component is enough, e.g. AnyOf with the Ship and
    /// Station indices accepts a station lacking a Ship component.
    /// </summary>
    public static IAnyOfMatcher<GameEntity> AnyOf(params int[] indices) {
        return Matcher<GameEntity>.AnyOf(indices);
    }

    /// <summary>
    /// Any-of over the indices of the given matchers, e.g. AnyOf(GameMatcher.Ship,
    /// GameMatcher.Station) accepts either kind; the result is not stored in any field here.
    /// </summary>
    public static IAnyOfMatcher<GameEntity> AnyOf(params IMatcher<GameEntity>[] matchers) {
        return Matcher<GameEntity>.AnyOf(matchers);
    }
}

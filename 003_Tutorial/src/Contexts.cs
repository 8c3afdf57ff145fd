/*
 * Holds the program's three Entitas contexts (economic, game, input) behind one shared instance
 * that is created on first use. It also registers seven entity indices on the game context, each
 * mapping one component's value to the set of game entities that carry it. The constructor builds
 * the contexts before the indices, because the indices read groups from the game context. The
 * extension methods find an index by the same string key used at registration and cast it back to
 * the key type it was registered with, so names and key types must match on both sides.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

public class Contexts : Entitas.IContexts {

    private static Contexts _sharedInstance;

    /// <summary>
    /// Each constant is the only name an index is stored and found under, so the values must stay
    /// distinct and are shared by registration and lookup.
    /// </summary>
    public const string Active = "Active";
    public const string Building = "Building";
    public const string BuildingProto = "BuildingProto";
    public const string Position = "Position";
    public const string Research = "Research";
    public const string Station = "Station";
    public const string Upgrade = "Upgrade";

    public static Contexts sharedInstance {
        get {
            // The first read builds a complete Contexts with indices; if the setter stores null,
            // the next read builds a fresh one.
            if (_sharedInstance == null) {
                _sharedInstance = new Contexts();
            }

            return _sharedInstance;
        }
        set { _sharedInstance = value; }
    }

    public Contexts() {
        economic = new EconomicContext();
        game = new GameContext();
        input = new InputContext();
        InitializeEntityIndices();
    }

    public EconomicContext economic { get; set; }
    public GameContext game { get; set; }
    public InputContext input { get; set; }

    /// <summary>
    /// A new array is built on every call, always ordered economic, game, input, and Reset walks it
    /// in that order.
    /// </summary>
    public Entitas.IContext[] allContexts { get { return new Entitas.IContext [] { economic, game, input }; } }

    public void Reset() {
        var contexts = allContexts;
        for (int i = 0; i < contexts.Length; i++) {
            contexts[i].Reset();
        }
    }

    [PostConstructor]
    public void InitializeEntityIndices() {
        // Each index draws on the group of entities having one component, and the lambda takes the
        // key from the component argument c rather than from the entity e.
        game.AddEntityIndex(new Entitas.EntityIndex<GameEntity, bool>(
            Active,
            game.GetGroup(GameMatcher.Active),
            (e, c) => ((ActiveComponent)c).value));

        game.AddEntityIndex(new Entitas.EntityIndex<GameEntity, BuildingType>(
            Building,
            game.GetGroup(GameMatcher.Building),
            (e, c) => ((BuildingComponent)c).type));

        game.AddEntityIndex(new Entitas.EntityIndex<GameEntity, string>(
            BuildingProto,
            game.GetGroup(GameMatcher.BuildingProto),
            (e, c) => ((BuildingProtoComponent)c).id));

        game.AddEntityIndex(new Entitas.EntityIndex<GameEntity, Point>(
            Position,
            game.GetGroup(GameMatcher.Position),
            (e, c) => ((PositionComponent)c).value));

        game.AddEntityIndex(new Entitas.EntityIndex<GameEntity, string>(
            Research,
            game.GetGroup(GameMatcher.Research),
            (e, c) => ((ResearchComponent)c).id));

        game.AddEntityIndex(new Entitas.EntityIndex<GameEntity, int>(
            Station,
            game.GetGroup(GameMatcher.Station),
            (e, c) => ((StationComponent)c).id));

        game.AddEntityIndex(new Entitas.EntityIndex<GameEntity, string>(
            Upgrade,
            game.GetGroup(GameMatcher.Upgrade),
            (e, c) => ((UpgradeComponent)c).id));
    }
}

public static class ContextsExtensions {

    /// <summary>
    /// The cast must use the same generic key type that InitializeEntityIndices registered under
    /// this name, otherwise it throws InvalidCastException.
    /// </summary>
    public static System.Collections.Generic.HashSet<GameEntity> GetEntitiesWithActive(this GameContext context, bool value) {
        return ((Entitas.EntityIndex<GameEntity, bool>)context.GetEntityIndex(Contexts.Active)).GetEntities(value);
    }

    public static System.Collections.Generic.HashSet<GameEntity> GetEntitiesWithBuilding(this GameContext context, BuildingType type) {
        return ((Entitas.EntityIndex<GameEntity, BuildingType>)context.GetEntityIndex(Contexts.Building)).GetEntities(type);
    }

    public static System.Collections.Generic.HashSet<GameEntity> GetEntitiesWithBuildingProto(this GameContext context, string id) {
        return ((Entitas.EntityIndex<GameEntity, string>)context.GetEntityIndex(Contexts.BuildingProto)).GetEntities(id);
    }

    /// <summary>
    /// For example, an entity whose PositionComponent value is point P is in the set returned for
    /// P.
    /// </summary>
    public static System.Collections.Generic.HashSet<GameEntity> GetEntitiesWithPosition(this GameContext context, Point value) {
        return ((Entitas.EntityIndex<GameEntity, Point>)context.GetEntityIndex(Contexts.Position)).GetEntities(value);
    }

    public static System.Collections.Generic.HashSet<GameEntity> GetEntitiesWithResearch(this GameContext context, string id) {
        return ((Entitas.EntityIndex<GameEntity, string>)context.GetEntityIndex(Contexts.Research)).GetEntities(id);
    }

    /// <summary>
    /// The Station index is keyed by the int id field, unlike the string-keyed Research and Upgrade
    /// indices.
    /// </summary>
    public static System.Collections.Generic.HashSet<GameEntity> GetEntitiesWithStation(this GameContext context, int id) {
        return ((Entitas.EntityIndex<GameEntity, int>)context.GetEntityIndex(Contexts.Station)).GetEntities(id);
    }

    public static System.Collections.Generic.HashSet<GameEntity> GetEntitiesWithUpgrade(this GameContext context, string id) {
        return ((Entitas.EntityIndex<GameEntity, string>)context.GetEntityIndex(Contexts.Upgrade)).GetEntities(id);
    }
}

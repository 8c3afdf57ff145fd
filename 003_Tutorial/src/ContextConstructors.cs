/// <summary>The game context, built from its component lookup like the input context.</summary>
public sealed partial class GameContext {

    public GameContext() : base(
            GameComponentsLookup.TotalComponents,
            0,
            new Entitas.ContextInfo(
                "Game",
                GameComponentsLookup.componentNames,
                GameComponentsLookup.componentTypes
            ),
            (entity) => new Entitas.SafeAERC(entity),
            () => new GameEntity()
        ) {
    }
}

/// <summary>The economic context, built from its component lookup like the input context.</summary>
public sealed partial class EconomicContext {

    public EconomicContext() : base(
            EconomicComponentsLookup.TotalComponents,
            0,
            new Entitas.ContextInfo(
                "Economic",
                EconomicComponentsLookup.componentNames,
                EconomicComponentsLookup.componentTypes
            ),
            (entity) => new Entitas.SafeAERC(entity),
            () => new EconomicEntity()
        ) {
    }
}

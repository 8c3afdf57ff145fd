using Entitas.CodeGeneration.Attributes;

/// <summary>Puts a component into the game context.</summary>
public sealed class GameAttribute : ContextAttribute
{
    public GameAttribute() : base("Game") { }
}

/// <summary>Puts a component into the economic context.</summary>
public sealed class EconomicAttribute : ContextAttribute
{
    public EconomicAttribute() : base("Economic") { }
}

/// <summary>Puts a component into the input context.</summary>
public sealed class InputAttribute : ContextAttribute
{
    public InputAttribute() : base("Input") { }
}

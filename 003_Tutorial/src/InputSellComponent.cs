using Entitas;

/// <summary>The player's request to sell energy.</summary>
[Input]
public sealed class InputSellComponent : IComponent
{
}

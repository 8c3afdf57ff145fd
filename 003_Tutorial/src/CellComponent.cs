using Entitas;

/// <summary>Flags an entity as a free cell of a station where buildings may stand.</summary>
[Game]
public sealed class CellComponent : IComponent
{
}

using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game, Unique]
public sealed class CurrentTickComponent : IComponent
{
    public int value;
}

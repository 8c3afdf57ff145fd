using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game, Unique]
public sealed class EngineersComponent : IComponent
{
    public int free;
    public int maxFree;
}

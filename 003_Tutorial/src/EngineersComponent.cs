using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game, Unique]
public sealed class EngineersComponent : IComponent
{
    public int free;
    public int maxFree;

    // The generated entity code writes the fields under these names.
    public int Free { get => this.free; set => this.free = value; }
    public int MaxFree { get => this.maxFree; set => this.maxFree = value; }
}

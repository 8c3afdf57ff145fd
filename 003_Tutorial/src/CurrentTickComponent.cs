using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game, Unique]
public sealed class CurrentTickComponent : IComponent
{
    public int value;

    // The generated entity code writes the fields under these names.
    public int Value { get => this.value; set => this.value = value; }
}

using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game, Unique]
public sealed class MapComponent : IComponent {
    public int id;

    // The generated entity code writes the fields under these names.
    public int Id { get => this.id; set => this.id = value; }
}

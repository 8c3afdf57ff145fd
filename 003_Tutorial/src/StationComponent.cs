using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game, Event]
public sealed class StationComponent : IComponent {

    [EntityIndex]
    public int id;
    public bool isPaid;

    // The generated entity code writes the fields under these names.
    public int Id { get => this.id; set => this.id = value; }
    public bool IsPaid { get => this.isPaid; set => this.isPaid = value; }
}

using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game, Event]
public sealed class StationComponent : IComponent {

    [EntityIndex]
    public int id;
    public bool isPaid;
}

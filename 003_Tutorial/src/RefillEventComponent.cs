using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game, Event]
public sealed class RefillEventComponent : IComponent {
    public GameEntity target;

    // The generated entity code writes the fields under these names.
    public GameEntity Target { get => this.target; set => this.target = value; }
}

using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game]
public sealed class RefillerComponent : IComponent {				
    public GameEntity position;

    // The generated entity code writes the fields under these names.
    public GameEntity Position { get => this.position; set => this.position = value; }
}

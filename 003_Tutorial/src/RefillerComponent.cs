using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game]
public sealed class RefillerComponent : IComponent {				
    public GameEntity position;
}

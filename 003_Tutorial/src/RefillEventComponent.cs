using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game, Event]
public sealed class RefillEventComponent : IComponent {
    public GameEntity target;
}

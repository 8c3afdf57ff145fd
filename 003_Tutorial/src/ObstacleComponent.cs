using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game, Event]
public sealed class ObstacleComponent : IComponent
{
    public int hp;
    public bool isActive;
}

using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game, Event(false)]
public sealed class EngineerSentEventComponent : IComponent
{
    public GameEntity obstacle;
    public bool forward;
}

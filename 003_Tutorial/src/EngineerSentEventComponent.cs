using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game, Event(false)]
public sealed class EngineerSentEventComponent : IComponent
{
    public GameEntity obstacle;
    public bool forward;

    // The generated entity code writes the fields under these names.
    public GameEntity Obstacle { get => this.obstacle; set => this.obstacle = value; }
    public bool Forward { get => this.forward; set => this.forward = value; }
}

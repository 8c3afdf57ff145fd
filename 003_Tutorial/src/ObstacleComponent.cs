using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game, Event]
public sealed class ObstacleComponent : IComponent
{
    public int hp;
    public bool isActive;

    // The generated entity code writes the fields under these names.
    public int Hp { get => this.hp; set => this.hp = value; }
    public bool IsActive { get => this.isActive; set => this.isActive = value; }
}

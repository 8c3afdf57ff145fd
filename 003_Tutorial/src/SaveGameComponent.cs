using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game, Event]
public sealed class SaveGameComponent : IComponent
{
    public PlayerSave save;

    // The generated entity code writes the fields under these names.
    public PlayerSave Save { get => this.save; set => this.save = value; }
}

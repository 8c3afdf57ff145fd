using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game, Event]
public sealed class SaveGameComponent : IComponent
{
    public PlayerSave save;
}

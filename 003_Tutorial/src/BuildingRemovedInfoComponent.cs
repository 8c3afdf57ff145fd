using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game, Event(false)]
public sealed class BuildingRemovedInfoComponent : IComponent
{
    public string id;

    public int stationId;

    public GameEntity e;
}

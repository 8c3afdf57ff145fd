using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game, Event(false)]
public sealed class BuildingRemovedInfoComponent : IComponent
{
    public string id;

    public int stationId;

    public GameEntity e;

    // The generated entity code writes the fields under these names.
    public string Id { get => this.id; set => this.id = value; }
    public int StationId { get => this.stationId; set => this.stationId = value; }
    public GameEntity E { get => this.e; set => this.e = value; }
}

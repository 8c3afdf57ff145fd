using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game]
public sealed class PositionComponent : IComponent
{
    [EntityIndex]
    public Point value;
    public int stationId;

    // The generated entity code writes the fields under these names.
    public Point Value { get => this.value; set => this.value = value; }
    public int StationId { get => this.stationId; set => this.stationId = value; }
}

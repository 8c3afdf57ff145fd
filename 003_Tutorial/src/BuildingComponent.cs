using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Raises self events both when the building is added and removed.
/// </summary>
[Game, Event(EventTarget.Self, EventType.Added), Event(EventTarget.Self, EventType.Removed)]
public sealed class BuildingComponent : IComponent
{
    public string id;

    /// <summary>
    /// Indexed so all buildings of one type can be found directly.
    /// </summary>
    [EntityIndex]
    public BuildingType type;

    // The generated entity code writes the fields under these names.
    public string Id { get => this.id; set => this.id = value; }
    public BuildingType Type { get => this.type; set => this.type = value; }
}

/*
 * Entitas Game-context component holding per-id building prototype state: an unlock flag, a
 * lifetime in seconds, a visual upgrade level and a production value. Event(false) has the
 * generator emit listener events for it, and IAnyBuildingProtoListener receives the entity plus
 * all five fields.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game, Event(false)]
public sealed class BuildingProtoComponent : IComponent
{
    /// <summary>
    /// EntityIndex has the generator build a lookup of entities by this id.
    /// </summary>
    [EntityIndex]
    public string id;

    public bool isUnlocked;
    public int lifetimeSeconds;
    public int visualUpgradeLevel;
    public EngNotation production;

    // The generated entity code writes the fields under these names.
    public string Id { get => this.id; set => this.id = value; }
    public bool IsUnlocked { get => this.isUnlocked; set => this.isUnlocked = value; }
    public int LifetimeSeconds { get => this.lifetimeSeconds; set => this.lifetimeSeconds = value; }
    public int VisualUpgradeLevel { get => this.visualUpgradeLevel; set => this.visualUpgradeLevel = value; }
    public EngNotation Production { get => this.production; set => this.production = value; }
}

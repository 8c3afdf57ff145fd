using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game, Event(false)]
public sealed class BuildingProtoComponent : IComponent
{
    [EntityIndex]
    public string id;

    public bool isUnlocked;
    public int lifetimeSeconds;
    public int visualUpgradeLevel;
    public EngNotation production;
}

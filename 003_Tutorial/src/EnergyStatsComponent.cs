/*
 * Unique Economic-context component with energy max production, current production and max
 * storage.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Event(false), Economic, Unique]
public sealed class EnergyStatsComponent : IComponent
{
    public EngNotation maxProduction;
    public EngNotation production;
    public EngNotation maxStore;
}

/*
 * Unique Economic-context component holding science production in EngNotation, with change events.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Economic, Event, Unique]
public sealed class ScienceStatsComponent : IComponent
{
    public EngNotation production;
}

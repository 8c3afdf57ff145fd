/*
 * Unique Economic-context component holding the offices rate as EngNotation, with change events.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Economic, Event, Unique]
public sealed class OfficesStatsComponent : IComponent
{
    public EngNotation rate;
}

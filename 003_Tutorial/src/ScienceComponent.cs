/*
 * Unique Economic-context component holding current science in EngNotation, with change events.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Economic, Event, Unique]
public sealed class ScienceComponent : IComponent
{
    public EngNotation value;
}

/*
 * Unique Economic-context component with the current energy amount and an overflow flag.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Event(false), Economic, Unique]
public sealed class EnergyComponent : IComponent
{
    public EngNotation value;

    public bool overflow;
}

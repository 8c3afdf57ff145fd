/*
 * Unique Economic-context component holding current money and its maximum in EngNotation, with
 * change events.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Economic, Event, Unique]
public sealed class MoneyComponent : IComponent
{
    public EngNotation value;
    public EngNotation maxValue;
}

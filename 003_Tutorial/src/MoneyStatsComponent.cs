/*
 * Unique Economic-context component holding production and maximum offices production, both in
 * EngNotation.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Economic, Event, Unique]
public sealed class MoneyStatsComponent : IComponent
{
    public EngNotation maxOfficesProduction;
    public EngNotation production;
}

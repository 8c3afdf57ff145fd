/*
 * Unique Economic-context component holding a TimeSpan outTime plus money and science income
 * values.
 */
using System;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Event(false), Economic, Unique]
public sealed class FastCalculateComponent : IComponent
{
    public TimeSpan outTime;
    public EngNotation moneyIncome;
    public EngNotation scienceIncome;
}

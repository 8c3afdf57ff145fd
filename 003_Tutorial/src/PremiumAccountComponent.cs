/*
 * Unique Economic-context component holding the premium account level as an integer.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Economic, Event, Unique]
public sealed class PremiumAccountComponent : IComponent
{
    public int level;
}

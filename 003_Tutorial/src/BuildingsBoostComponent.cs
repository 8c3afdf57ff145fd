/*
 * Unique Economic-context component storing the current buildings boost multiplier and an ads
 * flag.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Event(false), Economic, Unique]
public sealed class BuildingsBoostComponent : IComponent
{
    public float multiplier;
    public bool ads;
}

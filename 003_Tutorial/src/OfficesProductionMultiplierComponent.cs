/*
 * Unique Economic-context component holding the offices production multiplier as a float.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Economic, Event, Unique]
public sealed class OfficesProductionMultiplierComponent : IComponent
{
    public float multiplier;
}

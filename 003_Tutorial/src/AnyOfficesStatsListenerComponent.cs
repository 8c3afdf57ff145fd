/*
 * Holds IAnyOfficesStatsListener objects in anyOfficesStatsList; Entitas code generation skips
 * this component.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate]
public sealed class AnyOfficesStatsListenerComponent : IComponent
{
    public List<IAnyOfficesStatsListener> anyOfficesStatsList;
}

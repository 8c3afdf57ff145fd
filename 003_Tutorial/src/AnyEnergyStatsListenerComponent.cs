/*
 * Holds IAnyEnergyStatsListener objects in anyEnergyStatsList; Entitas code generation skips this
 * component.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate]
public sealed class AnyEnergyStatsListenerComponent : IComponent
{
    public List<IAnyEnergyStatsListener> anyEnergyStatsList;
}

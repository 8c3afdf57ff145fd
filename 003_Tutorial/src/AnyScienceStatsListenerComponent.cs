/*
 * Holds IAnyScienceStatsListener objects in anyScienceStatsList; Entitas code generation skips
 * this component.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate]
public sealed class AnyScienceStatsListenerComponent : IComponent
{
    public List<IAnyScienceStatsListener> anyScienceStatsList;
}

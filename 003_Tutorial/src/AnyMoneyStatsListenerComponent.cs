/*
 * Holds IAnyMoneyStatsListener objects in anyMoneyStatsList; Entitas code generation skips this
 * component.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate]
public sealed class AnyMoneyStatsListenerComponent : IComponent
{
    public List<IAnyMoneyStatsListener> anyMoneyStatsList;
}

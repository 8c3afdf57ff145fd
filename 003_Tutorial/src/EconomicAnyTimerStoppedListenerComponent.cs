/*
 * Holds an entity's IEconomicAnyTimerStoppedListener list; DontGenerate keeps Entitas from
 * generating code for it.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate]
public sealed class EconomicAnyTimerStoppedListenerComponent : IComponent
{
    public List<IEconomicAnyTimerStoppedListener> economicAnyTimerStoppedList;
}

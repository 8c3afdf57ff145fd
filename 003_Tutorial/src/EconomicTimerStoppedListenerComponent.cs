/*
 * Holds an entity's IEconomicTimerStoppedListener list; DontGenerate keeps Entitas from generating
 * code for it.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate]
public sealed class EconomicTimerStoppedListenerComponent : IComponent
{
    public List<IEconomicTimerStoppedListener> economicTimerStoppedList;
}

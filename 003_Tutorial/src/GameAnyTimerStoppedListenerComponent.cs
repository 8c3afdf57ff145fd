/*
 * Holds an entity's IGameAnyTimerStoppedListener list; excluded from Entitas code generation.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate]
public sealed class GameAnyTimerStoppedListenerComponent : IComponent
{
    public List<IGameAnyTimerStoppedListener> value;
}

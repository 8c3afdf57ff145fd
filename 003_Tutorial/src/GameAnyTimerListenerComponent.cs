/*
 * Holds an entity's IGameAnyTimerListener list; excluded from Entitas code generation.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate]
public sealed class GameAnyTimerListenerComponent : IComponent
{
    public List<IGameAnyTimerListener> value;
}

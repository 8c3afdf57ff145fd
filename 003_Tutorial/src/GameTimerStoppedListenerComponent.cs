/*
 * Holds an entity's IGameTimerStoppedListener list; excluded from Entitas code generation.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate]
public sealed class GameTimerStoppedListenerComponent : IComponent
{
    public List<IGameTimerStoppedListener> value;
}

/*
 * Holds IAnyStartGameListener objects in anyStartGameList; Entitas code generation skips this
 * component.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate]
public sealed class AnyStartGameListenerComponent : IComponent
{
    public List<IAnyStartGameListener> anyStartGameList;
}

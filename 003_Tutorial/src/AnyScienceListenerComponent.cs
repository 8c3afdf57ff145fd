/*
 * Holds IAnyScienceListener objects in anyScienceList; Entitas code generation skips this
 * component.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate]
public sealed class AnyScienceListenerComponent : IComponent
{
    public List<IAnyScienceListener> anyScienceList;
}

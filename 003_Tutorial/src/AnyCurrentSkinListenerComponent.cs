/*
 * Holds IAnyCurrentSkinListener objects in anyCurrentSkinList; Entitas code generation skips this
 * component.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate]
public sealed class AnyCurrentSkinListenerComponent : IComponent
{
    public List<IAnyCurrentSkinListener> anyCurrentSkinList;
}

/*
 * Keeps a list of IAnyEngineerSentEventListener objects; Entitas code generation skips this
 * component.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate]
public sealed class AnyEngineerSentEventListenerComponent : IComponent
{
    public List<IAnyEngineerSentEventListener> value;
}

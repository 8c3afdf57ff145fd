/*
 * Listener list for ore converter events; [DontGenerate] excludes it from Entitas code generation.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate]
public sealed class OreConverterListenerComponent : IComponent
{
    public List<IOreConverterListener> value;
}

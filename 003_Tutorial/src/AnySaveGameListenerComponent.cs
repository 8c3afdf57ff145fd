/*
 * Keeps a list of IAnySaveGameListener objects; Entitas generates no code for it.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate]
public sealed class AnySaveGameListenerComponent : IComponent
{
    public List<IAnySaveGameListener> value;
}

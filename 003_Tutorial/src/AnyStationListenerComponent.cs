/*
 * Keeps a list of IAnyStationListener objects; Entitas generates no code for it.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate]
public sealed class AnyStationListenerComponent : IComponent
{
    public List<IAnyStationListener> value;
}

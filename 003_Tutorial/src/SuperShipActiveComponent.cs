using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>Flags the world while the super ship is flying.</summary>
[Game, Unique, Event(EventTarget.Any)]
public sealed class SuperShipActiveComponent : IComponent
{
}

using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game, Event]
public sealed class ShipComponent : IComponent 
{
    public EngNotation production;
    public int convertersCount;
}

using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game, Event]
public sealed class ShipComponent : IComponent 
{
    public EngNotation production;
    public int convertersCount;

    // The generated entity code writes the fields under these names.
    public EngNotation Production { get => this.production; set => this.production = value; }
    public int ConvertersCount { get => this.convertersCount; set => this.convertersCount = value; }
}

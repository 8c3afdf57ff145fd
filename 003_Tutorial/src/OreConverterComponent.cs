using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game, Event]
public sealed class OreConverterComponent : IComponent {
    public EngNotation production;
    public EngNotation protoProduction;
    public EngNotation notClampedProduction;
}

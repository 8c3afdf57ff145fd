using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game, Event]
public sealed class SellEnergyEventComponent : IComponent {
    public EngNotation value;
}

using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game, Event]
public sealed class SellEnergyEventComponent : IComponent {
    public EngNotation value;

    // The generated entity code writes the fields under these names.
    public EngNotation Value { get => this.value; set => this.value = value; }
}

/*
 * Game-context component holding three EngNotation production figures for one ore converter:
 * production, protoProduction and notClampedProduction. Each field is separate storage, so writing
 * one leaves the others unchanged. [Event] makes Entitas generate listener code that reacts when
 * this component changes.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game, Event]
public sealed class OreConverterComponent : IComponent {
    public EngNotation production;
    public EngNotation protoProduction;
    public EngNotation notClampedProduction;

    // The generated entity code writes the fields under these names.
    public EngNotation NotClampedProduction { get => this.notClampedProduction; set => this.notClampedProduction = value; }
    public EngNotation ProtoProduction { get => this.protoProduction; set => this.protoProduction = value; }
    public EngNotation Production { get => this.production; set => this.production = value; }
}

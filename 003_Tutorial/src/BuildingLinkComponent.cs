using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game]
public sealed class BuildingLinkComponent : IComponent
{
	public GameEntity value;

    // The generated entity code writes the fields under these names.
    public GameEntity Value { get => this.value; set => this.value = value; }
}

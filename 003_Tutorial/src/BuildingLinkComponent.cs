using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game]
public sealed class BuildingLinkComponent : IComponent
{
	public GameEntity value;
}

using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game, Event]
public sealed class ResearchComponent : IComponent
{
  [EntityIndex]
  public string id;
}

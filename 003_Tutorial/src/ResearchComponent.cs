using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game, Event]
public sealed class ResearchComponent : IComponent
{
  [EntityIndex]
  public string id;

    // The generated entity code writes the fields under these names.
    public string Id { get => this.id; set => this.id = value; }
}

using Entitas;
using Entitas.CodeGeneration.Attributes;

/// <summary>
/// Unique means only one Game entity holds it; Self events notify that entity.
/// </summary>
[Game]
[Event(EventTarget.Self)]
[Unique]
public sealed class TutorialComponent : IComponent {
    public int stage;

    // The generated entity code writes the fields under these names.
    public int Stage { get => this.stage; set => this.stage = value; }
}

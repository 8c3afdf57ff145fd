using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game]
[Event]
public sealed class UpgradeComponent : IComponent {
    /// <summary>
    /// Non-unique Entitas index, so several entities may be found per id.
    /// </summary>
    [EntityIndex]
    public string id;
    public int level;

    // The generated entity code writes the fields under these names.
    public string Id { get => this.id; set => this.id = value; }
    public int Level { get => this.level; set => this.level = value; }
}

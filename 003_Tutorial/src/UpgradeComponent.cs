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
}

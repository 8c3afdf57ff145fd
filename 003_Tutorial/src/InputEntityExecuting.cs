/// <summary>An input entity is a request that waits to be carried out until the input is cleared.</summary>
public sealed partial class InputEntity {

    /// <summary>True while the request has not been cleared yet.</summary>
    public bool isExecuting => isEnabled;
}

/// <summary>
/// Exposes SharedUI and SharedTopUI instances through read-only properties.
/// </summary>
public interface IMapDrawUI
{
    SharedUI SharedUI { get; }
    SharedTopUI TopUI { get; }
}

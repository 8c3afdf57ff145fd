/// <summary>
/// Five building status values; Ok, the first, is the zero default.
/// </summary>
public enum BuildingState
{
    Ok,
    Zzz,
    Sparks,
    Lightning,
    Exclamation,
}

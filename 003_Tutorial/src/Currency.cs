/// <summary>
/// Three currencies a cost can be set in; Money is the zero default.
/// </summary>
public enum Currency
{
    Money,
    Research,
    Energy,
}

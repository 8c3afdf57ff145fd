/// <summary>
/// Research kinds; Default is 0, the value of an unset field.
/// </summary>
public enum ResearchType
{
    Default,
    Refill,
}

/// <summary>
/// Four cheat actions; AddResources, the first, is the zero default.
/// </summary>
public enum CheatType
{
    AddResources,
    AddResourcesx2,
    ResetResources,
    CompleteTutorials,
}

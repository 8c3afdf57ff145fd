/// <summary>
/// Save states in declaration order: None (0), CollectingInfo (1), SavingOnDisk (2).
/// </summary>
public enum SaveGameState
{
    None,
    CollectingInfo,
    SavingOnDisk,
}

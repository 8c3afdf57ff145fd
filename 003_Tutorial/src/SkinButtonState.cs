/// <summary>
/// Skin button states; Active, declared first, is 0 and the default.
/// </summary>
public enum SkinButtonState {
    Active,
    Bought,
    NotBought
}

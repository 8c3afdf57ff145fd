/// <summary>
/// Two modifier kinds; Multiply, declared first, is 0 and the default value.
/// </summary>
public enum ModifierType {
    Multiply, Add
}

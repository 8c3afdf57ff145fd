/// <summary>
/// Three skin identifiers: Skin1, Skin2 and Skin3, valued 0, 1 and 2.
/// </summary>
public enum SkinType
{
    Skin1, Skin2, Skin3
}

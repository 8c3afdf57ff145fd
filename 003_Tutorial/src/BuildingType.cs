/// <summary>
/// Eight building categories; Energy, the first, is the zero default.
/// </summary>
public enum BuildingType
{
    Energy,
    Research,
    Battery,
    Office,
    OreConverter,
    Ship,
    Refiller,
    Engineers,
}

/// <summary>Values shared by all the views of one kind.</summary>
public static class GlobalCache
{
    /// <summary>The energy level every astronaut's sprite shows (see AstronautEnergySpriteReplacement).</summary>
    public static int AstronautEnergyLevel;
}

/// <summary>The drone editor's levels, read once while the game loads.</summary>
public static class DroneData
{
    public static LevelsDB levels { get; private set; }

    public static void Init()
    {
        levels = new LevelsDB();
        levels.Init();
    }
}

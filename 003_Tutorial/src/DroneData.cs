/// <summary>The levels of the level list: the current profile's levels (StaticDatabase.maps), with what the editors saved.</summary>
public static class DroneData
{
    public static LevelsDB levels => FSM.instance.database.maps;

    /// <summary>Reads the current profile's levels (LevelsDB.Init: the saved ones, or else the shipped ones) when none are read yet.</summary>
    public static void Init()
    {
        var db = FSM.instance.database;
        db.maps ??= new LevelsDB();
        db.maps.Init();
    }
}

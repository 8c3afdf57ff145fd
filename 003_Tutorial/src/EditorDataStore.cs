using System.IO;
using System.Threading.Tasks;
using UnityEngine;

/// <summary>
/// Keeps what the in-app editors make: the current profile's levels, station templates and station prices, each
/// written as JSON (JsonUtility) to a file under Application.persistentDataPath, where the databases' Init read them back.
/// </summary>
public static class EditorDataStore
{
    /// <summary>The profile the files are named for.</summary>
    public static string CurrentProfile => FSM.instance != null && FSM.instance.profiles != null && !string.IsNullOrEmpty(FSM.instance.profiles.current)
        ? FSM.instance.profiles.current
        : "Database";

    /// <summary>&lt;persistentDataPath&gt;/&lt;profile&gt;_LevelsDB.json</summary>
    public static string LevelsPath(string profile) => Path.Combine(Application.persistentDataPath, profile + "_LevelsDB.json");

    /// <summary>&lt;persistentDataPath&gt;/&lt;profile&gt;_TemplatesDB.json</summary>
    public static string TemplatesPath(string profile) => Path.Combine(Application.persistentDataPath, profile + "_TemplatesDB.json");

    /// <summary>&lt;persistentDataPath&gt;/&lt;profile&gt;_StationsDB.json: the stations' prices.</summary>
    public static string StationsPath(string profile) => Path.Combine(Application.persistentDataPath, profile + "_StationsDB.json");

    /// <summary>The current profile's database with its levels, templates and station prices read, as the editors need them before a game has loaded.</summary>
    public static StaticDatabase Database()
    {
        var db = FSM.instance.database;
        if (db.maps == null || db.templates == null || db.stations == null)
            db.Init();
        return db;
    }

    /// <summary>Overwrites data with what is saved at path, when something is saved there.</summary>
    public static void ReadInto(string path, object data)
    {
        if (File.Exists(path))
            JsonUtility.FromJsonOverwrite(File.ReadAllText(path), data);
    }

    public static Task SaveLevels(LevelsDB db) => Write(LevelsPath(CurrentProfile), db);

    public static Task SaveStations(StationsDB db) => Write(StationsPath(CurrentProfile), db);

    public static Task SaveTemplates(TemplatesDB db)
    {
        db?.Templates.ForEach(EnsureGrid);
        return Write(TemplatesPath(CurrentProfile), db);
    }

    /// <summary>Gives a template made only with a size (TemplatesDB.AddTemplate) its empty ground and obstacle grids.</summary>
    public static void EnsureGrid(TemplateData data)
    {
        if (data == null || data.ground != null)
            return;
        var size = new Point(data.width, data.height);
        data.width = 0;
        data.height = 0;
        data.ground = new bool[0, 0];
        data.Resize(size);
    }

    /// <summary>Writes at once, so that a game started right after a save reads what was saved.</summary>
    private static Task Write(string path, object data)
    {
        if (data == null)
            return Task.CompletedTask;
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, JsonUtility.ToJson(data, true));
        Debug.Log("Saved " + path);
        return Task.CompletedTask;
    }
}

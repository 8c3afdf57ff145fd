using System.IO;
using System.Threading.Tasks;
using UnityEngine;

/// <summary>
/// Keeps what the in-app editors make: the current profile's levels and station templates, and the drone editor's
/// levels, each written as JSON (JsonUtility) to a file under Application.persistentDataPath.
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

    /// <summary>&lt;persistentDataPath&gt;/DroneLevelsDB.json</summary>
    public static string DroneLevelsPath => Path.Combine(Application.persistentDataPath, "DroneLevelsDB.json");

    public static Task SaveLevels(LevelsDB db) => Write(LevelsPath(CurrentProfile), db);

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

    public static Task SaveDroneLevels(LevelsDB db) => Write(DroneLevelsPath, db);

    private static async Task Write(string path, object data)
    {
        if (data == null)
            return;
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        await File.WriteAllTextAsync(path, JsonUtility.ToJson(data, true));
        Debug.Log("Saved " + path);
    }
}

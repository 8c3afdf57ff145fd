using System.Threading.Tasks;
using UnityEngine;

/// <summary>The game's content: the manifest names the static data that the loading screen reads into the database.</summary>
public static class ContentManager
{
    public static string GetManifestPath()
    {
        return "StaticDatabase";
    }

    /// <summary>The text of the content at path (a data file in Resources), once it has loaded; null if there is none.</summary>
    public static Task<string> Load(string path)
    {
        var loaded = new TaskCompletionSource<string>();
        Resources.LoadAsync<TextAsset>(path).completed += operation =>
            loaded.SetResult(((operation as ResourceRequest).asset as TextAsset)?.text);
        return loaded.Task;
    }
}

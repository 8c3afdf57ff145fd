using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads the scene of a scene state additively and parents its root objects under the given transform; unloads it
/// again when the state exits. Persistent holds the UI that outlives scene states.
/// </summary>
public class SceneLoaderSingleton : MonoBehaviour
{
    public static SceneLoaderSingleton Instance { get; private set; }

    public Transform Persistent;

    public static void Create(Transform parent)
    {
        Instance = new GameObject("SceneLoader").AddComponent<SceneLoaderSingleton>();
        Instance.transform.SetParent(parent);
        Instance.Persistent = new GameObject("Persistent").transform;
        Instance.Persistent.SetParent(parent);
    }

    public static void LoadAsync(string sceneName, Transform parent, Action<Scene, LoadSceneMode> onLoaded)
    {
        var operation = SceneManager.LoadSceneAsync(sceneName, LoadSceneMode.Additive);
        operation.completed += _ =>
        {
            var scene = SceneManager.GetSceneByName(sceneName);
            foreach (var root in scene.GetRootGameObjects()) root.transform.SetParent(parent, false);
            onLoaded(scene, LoadSceneMode.Additive);
        };
    }

    public static void UnloadAsyncSceneCheck(string sceneName)
    {
        var scene = SceneManager.GetSceneByName(sceneName);
        if (!scene.IsValid() || !scene.isLoaded) return;
        // The scene's objects (its UI, and what its UI keeps beside it, such as an editor's camera) go with it.
        foreach (var t in FindObjectsOfType<Transform>(true))
            if (t.gameObject.scene == scene && t.parent != null && t.parent.gameObject.scene != scene) Destroy(t.gameObject);
        SceneManager.UnloadSceneAsync(scene);
    }
}

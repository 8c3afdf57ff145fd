// Stand-in for the Unity engine: scenes. Scenes are not written: loading a scene completes on a later frame and
// gives a root GameObject carrying the MonoBehaviour whose type name is the scene name, when there is one.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene : IEquatable<Scene>
    {
        private static readonly List<string> names = new List<string> { "Main", "DontDestroyOnLoad" };
        private static readonly HashSet<int> loaded = new HashSet<int> { 1, 2 };

        internal readonly int handle;

        internal Scene(int handle) { this.handle = handle; }

        internal static Scene main => new Scene(1);
        internal static Scene dontDestroyOnLoad => new Scene(2);

        internal static Scene Create(string name)
        {
            names.Add(name);
            return new Scene(names.Count);
        }

        internal void SetLoaded(bool value)
        {
            if (value) loaded.Add(handle); else loaded.Remove(handle);
        }

        internal static void Reset()
        {
            names.RemoveRange(2, names.Count - 2);
            loaded.Clear();
            loaded.Add(1);
            loaded.Add(2);
        }

        /// <summary>
        /// The first scene is named "Main" here. In Unity, path is the scene's asset path, not its
        /// name.
        /// </summary>
        public string name => handle > 0 && handle <= names.Count ? names[handle - 1] : null;
        public string path => name;
        /// <summary>
        /// This is always -1 in this stub. Unity gives the scene's index in the build settings.
        /// </summary>
        public int buildIndex => -1;
        public bool isLoaded => loaded.Contains(handle);
        public int rootCount => GetRootGameObjects().Length;
        public bool IsValid() => handle > 0;
        public int handleValue => handle;

        public GameObject[] GetRootGameObjects()
        {
            var self = this;
            return EngineLoop.objects.Where(g => !g.destroyed && g.transform.parent == null && g.scene == self).ToArray();
        }

        public bool Equals(Scene other) => handle == other.handle;
        public override bool Equals(object obj) => obj is Scene s && Equals(s);
        public override int GetHashCode() => handle;
        public static bool operator ==(Scene a, Scene b) => a.handle == b.handle;
        public static bool operator !=(Scene a, Scene b) => a.handle != b.handle;
    }

    public static class SceneManager
    {
        private static readonly List<Scene> scenes = new List<Scene>();
        private static Scene active = Scene.main;

        public static event Action<Scene, LoadSceneMode> sceneLoaded;
        public static event Action<Scene> sceneUnloaded;
        public static event Action<Scene, Scene> activeSceneChanged;

        public static int sceneCount => scenes.Count + 1;

        internal static void Reset()
        {
            scenes.Clear();
            active = Scene.main;
            Scene.Reset();
        }

        public static Scene GetActiveScene() => active;

        /// <summary>
        /// This stub always accepts the new active scene and returns true. Unity returns false for
        /// a scene that is not loaded.
        /// </summary>
        public static bool SetActiveScene(Scene scene)
        {
            var old = active;
            active = scene;
            activeSceneChanged?.Invoke(old, scene);
            return true;
        }

        public static Scene GetSceneAt(int index) => index == 0 ? Scene.main : scenes[index - 1];

        /// <summary>
        /// Only scenes added by loading are searched, so the first scene is never found by name
        /// here. Unity searches every loaded scene.
        /// </summary>
        public static Scene GetSceneByName(string name) => scenes.LastOrDefault(s => s.name == name && s.isLoaded);

        public static void LoadScene(string sceneName) => LoadScene(sceneName, LoadSceneMode.Single);

        /// <summary>
        /// Here the scene is built at once. In Unity, LoadScene finishes on the next frame.
        /// </summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            var scene = Open(sceneName, mode);
            Activate(scene, sceneName, mode);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName) => LoadSceneAsync(sceneName, LoadSceneMode.Single);

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            var op = new AsyncOperation();
            Scene scene = default;
            EngineLoop.AddOperation(op, () => op.allowSceneActivation, () =>
            {
                scene = Open(sceneName, mode);
                Activate(scene, sceneName, mode);
            });
            return op;
        }

        /// <summary>
        /// The build index is used as a scene name here. Unity looks the index up in the build
        /// settings.
        /// </summary>
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single)
            => LoadSceneAsync(sceneBuildIndex.ToString(), mode);

        private static Scene Open(string sceneName, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
            {
                foreach (var s in scenes.ToArray()) Close(s);
                foreach (var go in Scene.main.GetRootGameObjects()) Object.Destroy(go);
            }
            var scene = Scene.Create(sceneName);
            scenes.Add(scene);
            return scene;
        }

        private static void Activate(Scene scene, string sceneName, LoadSceneMode mode)
        {
            var type = AppDomain.CurrentDomain.GetAssemblies()
                .SelectMany(a => { try { return a.GetTypes(); } catch (System.Reflection.ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); } })
                .FirstOrDefault(t => t.Name == sceneName && typeof(MonoBehaviour).IsAssignableFrom(t) && !t.IsAbstract && !t.IsGenericTypeDefinition);
            var previous = active;
            active = scene;
            if (type != null) Placeholders.CreateSceneObject(type, sceneName);
            else new GameObject(sceneName);
            active = mode == LoadSceneMode.Single ? scene : previous;
            scene.SetLoaded(true);
            sceneLoaded?.Invoke(scene, mode);
        }

        private static void Close(Scene scene)
        {
            foreach (var go in scene.GetRootGameObjects()) go.OnDestroyObject();
            scene.SetLoaded(false);
            scenes.Remove(scene);
            sceneUnloaded?.Invoke(scene);
        }

        public static AsyncOperation UnloadSceneAsync(string sceneName) => UnloadSceneAsync(GetSceneByName(sceneName));

        public static AsyncOperation UnloadSceneAsync(Scene scene)
        {
            if (!scene.IsValid() || !scene.isLoaded) return null;
            var op = new AsyncOperation();
            EngineLoop.AddOperation(op, null, () => Close(scene));
            return op;
        }

        public static bool UnloadScene(string sceneName)
        {
            var scene = GetSceneByName(sceneName);
            if (!scene.IsValid()) return false;
            Close(scene);
            return true;
        }

        public static void MoveGameObjectToScene(GameObject go, Scene scene) => go.scene = scene;
    }
}

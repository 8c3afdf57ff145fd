// Stand-in for the Unity engine: Resources. A data asset is read from Resources/<path>.json (or .txt, .bytes, .csv)
// in the application's folder: a TextAsset holds its text, a ScriptableObject is filled from it; absent data gives
// null, as in Unity. Art and prefabs are blank placeholders.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly string[] Extensions = { ".json", ".txt", ".bytes", ".csv", ".xml" };

        internal static string Root => Path.Combine(AppContext.BaseDirectory, "Resources");

        private static string FindFile(string path)
            => Extensions.Select(e => Path.Combine(Root, path + e)).FirstOrDefault(File.Exists);

        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));

        public static Object Load(string path) => Load(path, typeof(Object));

        public static Object Load(string path, Type type)
        {
            var file = FindFile(path);
            if (typeof(TextAsset).IsAssignableFrom(type) || type == typeof(Object) && file != null)
                return file == null ? null : new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
            if (typeof(ScriptableObject).IsAssignableFrom(type))
            {
                if (file == null) return null;
                // As in Unity, a loaded asset wakes once its data is in.
                var so = (ScriptableObject)Activator.CreateInstance(type, true);
                so.name = Path.GetFileName(path);
                JsonUtility.FromJsonOverwrite(File.ReadAllText(file), so);
                EngineLoop.CallMessage(so, "Awake", null);
                EngineLoop.CallMessage(so, "OnEnable", null);
                return so;
            }
            return Placeholders.Create(type, Path.GetFileName(path));
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            var dir = Path.Combine(Root, path);
            if (!Directory.Exists(dir)) return new T[0];
            return Directory.GetFiles(dir).Select(f => Load<T>(Path.Combine(path, Path.GetFileNameWithoutExtension(f))))
                .Where(o => o != null).ToArray();
        }

        public static ResourceRequest LoadAsync<T>(string path) where T : Object => LoadAsync(path, typeof(T));

        public static ResourceRequest LoadAsync(string path) => LoadAsync(path, typeof(Object));

        public static ResourceRequest LoadAsync(string path, Type type)
        {
            var request = new ResourceRequest();
            EngineLoop.AddOperation(request, null, () => request.loaded = Load(path, type));
            return request;
        }

        public static void UnloadAsset(Object assetToUnload) { }

        public static AsyncOperation UnloadUnusedAssets()
        {
            var op = new AsyncOperation();
            EngineLoop.AddOperation(op, null, null);
            return op;
        }
    }
}

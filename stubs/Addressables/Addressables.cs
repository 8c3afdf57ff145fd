// Stand-in for Unity Addressables (UnityEngine.AddressableAssets), a plain stand-in: a load completes on the next frame
// with a blank placeholder of the asked type, one per key and type, so the same reference gives the same asset. A
// prefab whose key names a component type (e.g. "ShipBuildingView") is a blank object carrying that component, with
// the serialized values of Resources/<key>.json when there is one.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.ResourceManagement.AsyncOperations;

namespace UnityEngine.AddressableAssets
{
    public static class Addressables
    {
        private static readonly Dictionary<(object, Type), Object> assets = new Dictionary<(object, Type), Object>();

        public static AsyncOperationHandle<TObject> LoadAssetAsync<TObject>(object key)
        {
            if (key is AssetReference reference) key = reference.RuntimeKey;
            var op = new LoadOperation<TObject>();
            EngineLoop.NextFrame(() =>
            {
                var asset = Load(key, typeof(TObject));
                if (asset is TObject result) op.Complete(result, true);
                else
                {
                    Debug.LogError($"Addressables: no {typeof(TObject).Name} can be loaded for key '{key}'.");
                    op.Complete(default, false);
                }
            });
            return new AsyncOperationHandle<TObject>(op);
        }

        public static void Release<TObject>(AsyncOperationHandle<TObject> handle) => Release((AsyncOperationHandle)handle);

        /// <summary>
        /// Release only marks the load as released: the cached asset is kept, and a later load of
        /// the same key and type gets the same object. Addressables instead counts references and
        /// unloads an asset once none remain.
        /// </summary>
        public static void Release(AsyncOperationHandle handle)
        {
            // The released flag lives on the shared load, so a second release through any copy of
            // the handle is caught here. The handle itself still gives its Result and Status
            // afterwards, whereas in Addressables a released handle becomes invalid.
            if (handle.op == null || handle.op.released)
            {
                Debug.LogError("Addressables: attempting to release an invalid or already released operation handle.");
                return;
            }
            handle.op.released = true;
        }

        private static Type ComponentType(string name) => AppDomain.CurrentDomain.GetAssemblies()
            .Select(a => a.GetType(name, false)).FirstOrDefault(t => t != null && typeof(Component).IsAssignableFrom(t) && !t.IsAbstract);

        private static Object Load(object key, Type type)
        {
            if (key == null || !typeof(Object).IsAssignableFrom(type)) return null;
            if (!assets.TryGetValue((key, type), out var asset) || asset == null)
            {
                var component = (type == typeof(Object) || type == typeof(GameObject)) && key is string name ? ComponentType(name) : null;
                asset = Placeholders.Create(component ?? type, key.ToString());
                if (component != null)
                {
                    var values = Resources.Load<TextAsset>(key.ToString());
                    if (values != null) JsonUtility.FromJsonOverwrite(values.text, asset);
                    if (type == typeof(GameObject)) asset = ((Component)asset).gameObject;
                }
                if (asset != null) assets[(key, type)] = asset;
            }
            return asset;
        }
    }

    [Serializable]
    public class AssetReference
    {
        [SerializeField] private string m_AssetGUID = "";
        [NonSerialized] private string _blankKey;
        [NonSerialized] private AsyncOperationHandle _handle;

        public AssetReference() { }

        public AssetReference(string guid) { m_AssetGUID = guid ?? ""; }

        /// <summary>The asset's GUID; a reference set to no asset gets a key of its own.</summary>
        public virtual object RuntimeKey => string.IsNullOrEmpty(m_AssetGUID) ? _blankKey ??= "blank-" + Guid.NewGuid().ToString("N") : m_AssetGUID;

        public virtual AsyncOperationHandle<TObject> LoadAssetAsync<TObject>()
        {
            var handle = Addressables.LoadAssetAsync<TObject>(RuntimeKey);
            _handle = handle;
            return handle;
        }

        public virtual void ReleaseAsset()
        {
            if (_handle.op == null) return;
            Addressables.Release(_handle);
            _handle = default;
        }

        public override string ToString() => $"[{RuntimeKey}]";
    }

    [Serializable]
    public class AssetReferenceAtlasedSprite : AssetReference
    {
        public AssetReferenceAtlasedSprite() { }

        public AssetReferenceAtlasedSprite(string guid) : base(guid) { }
    }
}

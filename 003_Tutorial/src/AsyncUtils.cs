/*
 * Loads Addressable sprites and prefabs inside coroutines and keeps each load handle until the
 * game state that requested it is released. Each request goes through one of three static caches:
 * sprites by reference, sprites by path, and prefabs by reference. Within the current FSM state
 * these caches share one handle per asset, so repeated requests wait on the same load. The public
 * coroutines yield the handle and then hand its result to an Image, a SpriteRenderer or a
 * ViewProxy. ReleaseStateAssets(type) releases that state's handles in all three caches at once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.UI;

public class AsyncUtils {
    private class AssetCache<S, T> {
        private Dictionary<Type, Dictionary<S, AsyncOperationHandle<T>>> _requestedByStates =
            new Dictionary<Type, Dictionary<S, AsyncOperationHandle<T>>>();

        public AsyncOperationHandle<T> CheckRequest(AssetLoader<S, T> loader, S asset) {
            // Keys by the runtime type of the running FSM state; when there is no FSM instance or
            // no current state, requests are grouped under typeof(FSM).
            Type state = FSM.instance?.getState()?.GetType() ?? typeof(FSM);
            Dictionary<S, AsyncOperationHandle<T>> map;

            if (!this._requestedByStates.TryGetValue(state, out map)) {
                map = new Dictionary<S, AsyncOperationHandle<T>>();
                this._requestedByStates[state] = map;
            }

            AsyncOperationHandle<T> handle;

            if (!map.TryGetValue(asset, out handle)) {
                // A miss starts the load and stores the handle before it completes, so later
                // requests in the same state reuse it. The same asset requested under two states
                // gets a separate handle in each.
                handle = map[asset] = loader.LoadAsset(asset);
            }

            return handle;
        }

        public void ReleaseStateAssets(Type state) {
            Dictionary<S, AsyncOperationHandle<T>> map;

            if (this._requestedByStates.TryGetValue(state, out map)) {
                foreach (AsyncOperationHandle<T> handle in map.Values) {
                    // Each cached handle is released once, and then the whole state map is
                    // dropped, so later requests in that state load again.
                    Addressables.Release(handle);
                }
                this._requestedByStates.Remove(state);
            }
        }
    }

    private static AssetCache<AssetReference, Sprite> spritesCache = new AssetCache<AssetReference, Sprite>();
    private static AssetCache<string, Sprite> spritesStringCache = new AssetCache<string, Sprite>();

    private static AssetCache<AssetReference, UnityEngine.Object> prefabsCache =
        new AssetCache<AssetReference, UnityEngine.Object>();

    public static void ReleaseStateAssets(Type state) {
        spritesCache.ReleaseStateAssets(state);
        spritesStringCache.ReleaseStateAssets(state);
        prefabsCache.ReleaseStateAssets(state);
    }

    public static IEnumerator SetSpriteToImage(AssetReference spriteRef, Image image) {
        yield return SetSpriteToImage(spritesCache, new AssetReferenceLoader<UnityEngine.Sprite>(), spriteRef, image);
    }

    public static IEnumerator SetSpriteToImage(string path, Image image) {
        yield return SetSpriteToImage(spritesStringCache, new AssetPathLoader<UnityEngine.Sprite>(), path, image);
    }

    private static IEnumerator SetSpriteToImage<T>(AssetCache<T, Sprite> cache, AssetLoader<T, Sprite> loader, T path,
        UnityEngine.UI.Image image) {
        AsyncOperationHandle<Sprite> handle = cache.CheckRequest(loader, path);

        yield return handle;

        // Resets the tint to white so the sprite shows with its own colors.
        image.sprite = handle.Result;
        image.color = Color.white;
    }

    public static IEnumerator SetSpriteToSpriteRenderer(AssetReference spriteRef, SpriteRenderer renderer) {
        AsyncOperationHandle<Sprite> handle = spritesCache.CheckRequest(new AssetReferenceLoader<Sprite>(), spriteRef);

        yield return handle;

        renderer.sprite = handle.Result;
    }

    public static IEnumerator InstantiatePrefab<T>(AssetReference prefabRef, ViewProxy<T> content)
        where T : MonoBehaviour {
        AsyncOperationHandle<UnityEngine.Object> handle = prefabsCache.CheckRequest(new AssetReferenceLoader<UnityEngine.Object>(), prefabRef);

        yield return handle;

        // A prefab loads as its GameObject; the view is the component on it.
        content.SetPrefab(handle.Result as T ?? (handle.Result as GameObject)?.GetComponent<T>());
    }
}

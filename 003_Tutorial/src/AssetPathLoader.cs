/*
 * Loads an asset of type T from Addressables by its string address and returns the asynchronous
 * operation handle.
 */
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;

public class AssetPathLoader<T> : AssetLoader<string, T>
{
	public override AsyncOperationHandle<T> LoadAsset(string asset) 
		=> Addressables.LoadAssetAsync<T>(asset);
}

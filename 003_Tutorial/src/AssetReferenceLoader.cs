/*
 * Loads an asset of type T through the given AssetReference and returns its asynchronous operation
 * handle.
 */
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;

public class AssetReferenceLoader<T> : AssetLoader<AssetReference, T>
{
    public override AsyncOperationHandle<T> LoadAsset(AssetReference asset) 
		=> asset.LoadAssetAsync<T>();
}

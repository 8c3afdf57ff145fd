using UnityEngine;
using UnityEngine.ResourceManagement.AsyncOperations;

/// <summary>
/// T is the loaded asset type; S describes which asset to load.
/// </summary>
public abstract class AssetLoader<T,S> {
	/// <summary>
	/// Loading is asynchronous; the asset is read from the handle once complete.
	/// </summary>
	public abstract AsyncOperationHandle<T> LoadAsset( S asset );
}

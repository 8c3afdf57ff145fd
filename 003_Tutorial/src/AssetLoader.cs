using UnityEngine;
using UnityEngine.ResourceManagement.AsyncOperations;

/// <summary>
/// S describes which asset to load; T is the loaded asset type.
/// </summary>
public abstract class AssetLoader<S,T> {
	/// <summary>
	/// Loading is asynchronous; the asset is read from the handle once complete.
	/// </summary>
	public abstract AsyncOperationHandle<T> LoadAsset( S asset );
}

/*
 * Shows one Addressable effect prefab at a time under this transform. ShowFx stops any pending
 * load coroutine, destroys the current effect, stores the arguments and starts
 * AsyncUtils.InstantiatePrefab, which calls SetPrefab when loading finishes. SetPrefab
 * instantiates the effect, hooks its end event and passes it the stored arguments. OnFxEnded
 * unhooks the effect and destroys it.
 */
using UnityEngine;
using UnityEngine.AddressableAssets;

public class AsyncFxProxy : MonoBehaviour, ViewProxy<AnimationCallback> {
	private Coroutine _currentRoutine;
	private AnimationCallback _fx;
	private object[] _args;

	public void ShowFx(AssetReference prefabRef, params object[] args) {
		if (this._currentRoutine != null) {
			this.StopCoroutine(this._currentRoutine);
			this._currentRoutine = null;
		}
		if (this._fx != null) {
			this._fx.OnAnimEnded -= this.OnFxEnded;
			Object.Destroy(this._fx.gameObject);
		}

		this._currentRoutine = this.StartCoroutine(AsyncUtils.InstantiatePrefab(prefabRef, this));
		this._args = args;
	}

	public void SetPrefab(AnimationCallback prefab) {
		if (prefab == null) {
			this._currentRoutine = null;
			return;
		}
		this._fx = Object.Instantiate(prefab, this.transform);
		this._currentRoutine = null;
		this._fx.OnAnimEnded += this.OnFxEnded;
		this._fx.Init(this._args);
	}

	private void OnFxEnded() {
		this._fx.OnAnimEnded -= this.OnFxEnded;
		if (this._currentRoutine != null) {
			this.StopCoroutine(this._currentRoutine);
		}
		Object.Destroy(this._fx.gameObject);
	}
}

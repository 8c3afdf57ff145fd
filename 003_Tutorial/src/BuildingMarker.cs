/*
 * Shows one building marker as a sprite on the map and keeps the info it was made from. Init stops
 * any earlier sprite load, makes sure a SpriteRenderer exists, then starts an asynchronous load of
 * the new sprite; Deinit stops a load that is still running.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.AddressableAssets;

public class BuildingMarker : MonoBehaviour
{
    public SpriteRenderer sprite;

    [NonSerialized]
    public BuildingMarkerInfo info;

    IEnumerator _routine;
	
    public void Init(AssetReference spriteRef) 
    {
        // Stopping the previous load first means an earlier load still in progress cannot set its
        // sprite after this one.
        Deinit();
        if (sprite == null)
            sprite = GetComponent<SpriteRenderer>() ?? gameObject.AddComponent<SpriteRenderer>();
        // A disabled object cannot start coroutines, so with no reference, or while inactive, the
        // marker keeps whatever sprite it already had.
        if (spriteRef == null || !isActiveAndEnabled)
            return;
        _routine = AsyncUtils.SetSpriteToSpriteRenderer(spriteRef, sprite);
        StartCoroutine(_routine);
    }

    public void Deinit()
    {
        if (_routine != null)
            StopCoroutine(_routine);
        _routine = null;
    }

    public void UpdateInfo(BuildingMarkerInfo info) 
    {
        this.info = info;
    }

    /// <summary>The marker shows this info: the same one, or one for the same cell.</summary>
    public bool IsCreatedFrom(BuildingMarkerInfo info)
    {
        return this.info == info || this.info != null && info != null && this.info.pos == info.pos;
    }
}

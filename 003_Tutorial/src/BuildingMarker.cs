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
    }

    public void Deinit()
    {
    }

    public void UpdateInfo(BuildingMarkerInfo info) 
    {
        this.info = info;
    }
}

/*
 * Pairs a map Point with an addressable sprite reference for one marker.
 */
using UnityEngine.AddressableAssets;

public class BuildingMarkerInfo
{
    public Point pos;
    public AssetReference spriteRef;
}

using System;
using UnityEngine;
using UnityEngine.AddressableAssets;

[Serializable]
public class SkinData {
    public float alpha;
    public int sortingOrder;

    public AssetReferenceAtlasedSprite full;
    public AssetReferenceAtlasedSprite[] innerCorners;
    public AssetReferenceAtlasedSprite[] outerCorners;
    public AssetReferenceAtlasedSprite[] horizontalLines;
    public AssetReferenceAtlasedSprite[] verticalLines;
    /// <summary>The layers the skin draws on each station: "env", "plate", "ground" and decorations.</summary>
    public LayerData[] layers;
}

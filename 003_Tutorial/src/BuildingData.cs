using System;
using UnityEngine.AddressableAssets;

/// <summary>
/// Это данные о постройке
/// </summary>
[Serializable]
public class BuildingData
{
    public string name;
    public AssetReference back;
    public AssetReference under;
    public AssetReference icon;
    public AssetReference custom;
    public AssetReference prefab;
    public AssetReference[] levelPrefabs;
    public AssetReference[] levelIcons;
    
    public BuildingType type;
    public int tier = 0;
    public EngNotation cost;
    
    public int lifetime;
    public EngNotation production;
    /// <summary>
    /// Footprint in cells, 1×1 unless set.
    /// </summary>
    public Point size = new(1, 1);

    public AssetReference getIcon(int level) => getByLevel(level, levelIcons, icon);
    /// <summary>
    /// Level indices are 1-based with 0 treated like 1. With three icons, levels 0 and 1 use index
    /// 0, level 2 uses index 1, level 3 uses index 2, and level 4 or higher uses the default.
    /// </summary>
    static AssetReference getByLevel(int level, AssetReference[] assets, AssetReference def) => Math.Max(level - 1, 0) < assets.Length ? assets[Math.Max(level - 1, 0)] : def;
    public AssetReference getPrefab(int level) => getByLevel(level, levelPrefabs, prefab);
}

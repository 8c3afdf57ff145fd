/*
 * Stores a tool button's building data, then passes the icon reference to the base Init.
 */
using System;
using UnityEngine;
using UnityEngine.AddressableAssets;

public class BuildingDrawerToolUIControl : ToolUIControl
{
    [NonSerialized]
    public BuildingData data;

    public void Init(BuildingData data, AssetReference iconRef)
    {
        this.data = data;
        Init(iconRef);
    }
}

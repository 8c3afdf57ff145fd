using UnityEngine;
using UnityEngine.AddressableAssets;

public class MapDrawerToolUIControl : ToolUIControl
{
    [System.NonSerialized]
    public MapDrawerTool type;

    public void Init(MapDrawerTool tool, AssetReference iconRef)
    {
    }
}

/*
 * A tool button that remembers which map drawing tool it stands for, shows the tool's name, then
 * passes the icon reference on to the base control's Init.
 */
using UnityEngine;
using UnityEngine.AddressableAssets;

public class MapDrawerToolUIControl : ToolUIControl
{
    [System.NonSerialized]
    public MapDrawerTool type;

    public void Init(MapDrawerTool tool, AssetReference iconRef)
    {
        type = tool;
        if (typeText != null)
            typeText.text = tool.ToString();
        Init(iconRef);
    }
}

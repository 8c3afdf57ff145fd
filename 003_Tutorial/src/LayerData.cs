using System;
using UnityEngine;

/// <summary>One layer of a station's skin: "env", "plate", "ground", or a decoration, and the object it draws.</summary>
[Serializable]
public class LayerData
{
    public string id;
    public GameObject asset;
}

public static class SkinLayers
{
    /// <summary>The layers a skin draws on its stations.</summary>
    public static LayerData[] GetLayers(this SkinData skin) => skin.layers ?? Array.Empty<LayerData>();
}

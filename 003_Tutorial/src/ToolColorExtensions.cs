using UnityEngine;

/// <summary>Colour helpers for the editor tool buttons.</summary>
public static class ToolColorExtensions
{
    /// <summary>The same colour with alpha 0.</summary>
    public static Color MakeTransparent(this Color color) => new Color(color.r, color.g, color.b, 0f);
}

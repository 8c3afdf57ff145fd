using UnityEngine;

/// <summary>The map screen's window, under the HUD.</summary>
public class MapWindow : MonoBehaviour
{
}

/*
 * Sets foreground's x scale to value clamped to 0..1: 1.4 gives full width, -0.2 gives zero.
 */
using UnityEngine;

public class ShipBar : MonoBehaviour
{
    public GameObject foreground;

    public void UpdateValue(float value)
    {
        if (foreground == null)
            return;
        Vector3 scale = foreground.transform.localScale;
        scale.x = Mathf.Clamp01(value);
        foreground.transform.localScale = scale;
    }
}

/*
 * Shows a value from 0 to dots.Length as transparency: Init gives back and every dot alpha
 * val/dots.Length, so 2 of 4 dots gives 0.5.
 */
using System.Linq;
using UnityEngine;

public class ObstacleBar : MonoBehaviour
{
    public SpriteRenderer[] dots;
    public SpriteRenderer back;

    int prevValue;

    public void Init(int val)
    {
        foreach (var r in new[] { back }.Concat(dots))
            r.color = new Color(r.color.r, r.color.g, r.color.b, val * 1.0f / dots.Length);
    }

    public void UpdateValue(int val)
    {
        // Repeated values are skipped, and prevValue starts at 0. For val 3 the target y is -0.09,
        // for val 1 it is -0.21.
        if (val != prevValue)
        {
            var dotPos = back.transform.localPosition;
            dotPos.y = -0.09f - 0.06f * (3 - val);

            var backAlpha = val * 1.0f / dots.Length;
            var dotAlpha = 1.0f - backAlpha;

            prevValue = val;
        }
    }
}

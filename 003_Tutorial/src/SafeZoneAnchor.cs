/*
 * Places this RectTransform at the center, top or bottom of its canvas once, in Start, keeping it
 * inside the area from Settings.getSafeArea. Awake records the canvas's offsetMax and offsetMin so
 * that the chosen case can put them back before anchoring.
 */
using UnityEngine;

public class SafeZoneAnchor : MonoBehaviour
{
    public Canvas canvas;

    public VerticalAnchorType anchor;

    Vector2 _originalOffsetTop;
    Vector2 _originalOffsetBottom;
    void Awake()
    {
        _originalOffsetTop = (canvas.transform as RectTransform).offsetMax;
        _originalOffsetBottom = (canvas.transform as RectTransform).offsetMin;
    }

    void Start()
    {
        UpdateSafeZone();
    }

    void UpdateSafeZone()
    {
        RectTransform rectTransform = GetComponent<RectTransform>();

        // The pivot is forced to the middle so that anchoredPosition places the element's center.
        rectTransform.pivot = new Vector2(0.5f, 0.5f);
        var safeZone = Settings.getSafeArea();

        switch (anchor)
        {
            case VerticalAnchorType.Center:
                {
                    // Center puts both canvas offsets back to their recorded values before
                    // anchoring the element at the canvas middle.
                    if ((canvas.transform as RectTransform).offsetMax != _originalOffsetTop || (canvas.transform as RectTransform).offsetMin != _originalOffsetBottom)
                    {
                        (canvas.transform as RectTransform).offsetMax = _originalOffsetTop;
                        (canvas.transform as RectTransform).offsetMin = _originalOffsetBottom;
                    }

                    rectTransform.anchorMax = new Vector2(0.5f, 0.5f);
                    rectTransform.anchorMin = new Vector2(0.5f, 0.5f);
                    rectTransform.anchoredPosition = new Vector2(0, 0);
                }
                break;
            case VerticalAnchorType.Top:
                {
                    // Only the canvas bottom offset is restored here, and only when the safe area
                    // starts above y = 0.
                    if (safeZone.y != 0f)
                    {
                        (canvas.transform as RectTransform).offsetMin = _originalOffsetBottom;
                    }

                    rectTransform.anchorMax = new Vector2(0.5f, 1);
                    rectTransform.anchorMin = new Vector2(0.5f, 1);

                    // The top inset is the gap above the safe area, clamped to 20..200. Example:
                    // canvas height 2436 with safe yMax 2392 gives 44, a zero gap gives 20, and a
                    // gap of 300 gives 200.
                    var realTopY = Mathf.Min(200f, Mathf.Max(20, canvas.pixelRect.height - safeZone.yMax));

                    rectTransform.anchoredPosition = new Vector2(0, -realTopY);
                }
                break;
            case VerticalAnchorType.Bottom:
                {
                    if ((canvas.transform as RectTransform).offsetMax != _originalOffsetTop)
                    {
                        (canvas.transform as RectTransform).offsetMax = _originalOffsetTop;
                    }

                    rectTransform.anchorMax = new Vector2(0.5f, 0);
                    rectTransform.anchorMin = new Vector2(0.5f, 0);

                    // The bottom inset uses the same clamp: safe.y 34 gives 34, and 0 gives 20.
                    rectTransform.anchoredPosition = new Vector2(0, Mathf.Min(200f, Mathf.Max(20, safeZone.y)));
                }
                break;
            default:
                break;
        }
    }
}

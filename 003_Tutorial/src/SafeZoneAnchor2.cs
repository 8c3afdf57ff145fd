/*
 * Moves marked RectTransforms to fit the safe area from Settings.getSafeArea. Every live instance
 * is kept in a static list, and UpdateInstances runs UpdateSafeZone once on each. Creating or
 * destroying an instance clears UpdateAllCalled, so the next call runs again. Awake records the
 * original offsetMax, sizeDelta and anchoredPosition, which are used to restore or derive
 * positions.
 */
using System.Collections.Generic;
using UnityEngine;

public class SafeZoneAnchor2 : MonoBehaviour
{
    public bool top;
    public bool bottom;
    public bool bottomAnchoredPosition;

    public bool center;


    Vector2 _originalOffsetTop;
    Vector2 _originalSizeDelta;
    Vector2 _originalAnchoredPosition;

    static List<SafeZoneAnchor2> instances = new List<SafeZoneAnchor2>();
    static bool UpdateAllCalled;
    void Awake()
    {
        instances.Add(this);
        _originalOffsetTop = (transform as RectTransform).offsetMax;
        _originalSizeDelta = (transform as RectTransform).sizeDelta;
        _originalAnchoredPosition = (transform as RectTransform).anchoredPosition;
        UpdateAllCalled = false;
    }

    private void OnDestroy()
    {
        instances.Remove(this);
        UpdateAllCalled = false;
    }


    public static void UpdateInstances()
    {
        if (!UpdateAllCalled)
        {
            UpdateAllCalled = true;

            for (int i = 0; i < instances.Count; i++)
            {
            	var anchor = instances[i];
                anchor.UpdateSafeZone();
            }
        }
    }

    void UpdateSafeZone()
    {
        var rectTransform = (RectTransform)transform;

        var safeZone = Settings.getSafeArea();

        // A safe area covering the whole screen needs no inset: only center elements are reset to
        // their recorded layout, and the others are left as they are.
        if (safeZone == new Rect(0, 0, Screen.width, Screen.height))
        {
            if (center)
            {
                rectTransform.anchorMax = new Vector2(0.5f, 0.5f);
                rectTransform.anchorMin = new Vector2(0.5f, 0.5f);

                rectTransform.offsetMax = _originalOffsetTop;
                rectTransform.sizeDelta = _originalSizeDelta;
                rectTransform.anchoredPosition = _originalAnchoredPosition;
            }

            return;
        }

        if (top)
        {
            rectTransform.anchorMax = new Vector2(0.5f, 1);
            rectTransform.anchorMin = new Vector2(0.5f, 1);
            var realTopY = Screen.height - safeZone.yMax;
            // A recorded offsetMax of (0,0) selects the second branch, which rebuilds the position
            // from the original size and y.
            if (_originalOffsetTop != default(Vector2))
            {
                rectTransform.offsetMax = _originalOffsetTop;
                rectTransform.anchoredPosition = new Vector2(0, -realTopY);
            }
            else
            {
                rectTransform.sizeDelta = new Vector2(_originalSizeDelta.x, _originalSizeDelta.y);
                // Example: realTopY 44, original height 100 and original y -50 give y -(44 + 50) =
                // -94.
                rectTransform.anchoredPosition = new Vector2(0, -(realTopY + (_originalSizeDelta.y + _originalAnchoredPosition.y)));
            }

        }

        if (bottom || bottomAnchoredPosition)
        {
            rectTransform.anchorMax = new Vector2(0.5f, 0);
            rectTransform.anchorMin = new Vector2(0.5f, 0);
        }

        if (bottom)
        {
            rectTransform.anchoredPosition = new Vector2(0, safeZone.y);
        }

        // This is applied last, so with both bottom and bottomAnchoredPosition set, the element
        // ends at the bottom anchor with zero offset.
        if(bottomAnchoredPosition)
        {
            rectTransform.anchoredPosition = Vector2.zero;
        }
    }

}

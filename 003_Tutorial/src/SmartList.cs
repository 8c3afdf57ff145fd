/*
 * Keeps a scrollable list of rows made from listItemPrefab and shows only the rows that fall in
 * the visible range. Each scroll change runs OnScrollChanged, which asks GetFirstAndLast for an
 * index range, shows the rows inside it and hides the rest. UpdateOrientation switches layout
 * alignment, viewport pivot, the grid layout and the scroll axis between horizontal and vertical,
 * and is driven by Show, Init and OnOrientationChanged. GetItemPosition tells callers where a row
 * sits relative to the visible window.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class SmartList<T> : MonoBehaviour, IOrientationChangedHandler where T : SmartListItem
{
    public T listItemPrefab;
    public Transform content;
    public RectTransform viewport;

    public ScrollRect scroll;
    public GridLayoutGroup verticalLayout;
    public RectTransform parentContent;

    public OrientationTrigger orientationTrigger;

    /// <summary>
    /// Rows are kept in creation order, and that index is what the GetFirstAndLast ranges compare
    /// against.
    /// </summary>
    protected List<T> _items = new List<T>();
    protected List<T> items => _items;

    bool _isHorizontal;
    float _sizeDif;

    float _itemWidth;
    void Awake()
    {
        scroll.onValueChanged.AddListener(OnScrollChanged);
        _isHorizontal = OrientationTrigger.isHorizontal;
        _sizeDif = listItemPrefab.RectTransform().rect.width;

        _itemWidth = listItemPrefab.RectTransform().sizeDelta.x;
        // _itemWidth ends as the grid cell width, and GetFirstAndLast uses it as the row step on
        // both axes.
        _itemWidth = verticalLayout.cellSize.x;
    }
    public virtual void Show()
    {
        gameObject.SetActive(true);

        UpdateOrientation(OrientationTrigger.isHorizontal);
    }

    public virtual void Hide()
    {
        gameObject.SetActive(false);
    }

    protected void Init()
    {
        // Every SmartList of this type in the scene that lacks an orientationTrigger is reported,
        // not only this one.
        var lists = FindObjectsOfType<SmartList<T>>();
        foreach (var list in lists)
        {
            if (null == list.orientationTrigger)
                Debug.LogError(list.gameObject.name + " has not set orientationTrigger");
        }
        UpdateOrientation(OrientationTrigger.isHorizontal);

        // An initial pass hides rows outside the starting window before any scroll happens.
        OnScrollChanged(scroll.content.anchoredPosition);
    }

    void UpdateOrientation(bool horizontal)
    {
        // A real change resets the content position to the origin, so the list starts from its
        // first row in the new layout.
        if (horizontal != _isHorizontal)
        {
            _isHorizontal = horizontal;

            var layout = content.GetComponent<HorizontalOrVerticalLayoutGroup>();
            // A VerticalLayoutGroup is added when content has no horizontal or vertical layout
            // group.
            if (layout == null) layout = content.gameObject.AddComponent<VerticalLayoutGroup>();

            layout.childAlignment = horizontal ? TextAnchor.MiddleLeft : TextAnchor.UpperCenter;
            viewport.pivot = new Vector2(horizontal ? 0 : 0.5f, horizontal ? 0.55f : 1f);


            verticalLayout.enabled = !horizontal;


            scroll.vertical = !horizontal;
            scroll.horizontal = horizontal;

            if (horizontal)
            {
                content.localPosition = new Vector3();
            }
            else
            {
                content.localPosition = new Vector3();
            }
        }
        else
        {
            _isHorizontal = horizontal;

            var layout = content.GetComponent<HorizontalOrVerticalLayoutGroup>();
            if (layout == null) layout = content.gameObject.AddComponent<VerticalLayoutGroup>();

            layout.childAlignment = horizontal ? TextAnchor.MiddleLeft : TextAnchor.UpperCenter;
            viewport.pivot = new Vector2(horizontal ? 0 : 0.5f, horizontal ? 0.5f : 1f);

            verticalLayout.enabled = !horizontal;


            scroll.vertical = !horizontal;
            scroll.horizontal = horizontal;

            // In the unchanged case, the viewport height is forced only when the request disagrees
            // with OrientationTrigger.isHorizontal: 400 for horizontal, 850 for vertical.
            if (horizontal)
            {
                if (!OrientationTrigger.isHorizontal)
                    viewport.sizeDelta = new Vector2(viewport.sizeDelta.x, 400);

                content.localPosition = new Vector3();
            }
            else
            {

                if (OrientationTrigger.isHorizontal)
                    viewport.sizeDelta = new Vector2(viewport.sizeDelta.x, 850);

                content.localPosition = new Vector3();
            }
        }
    }

    /// <summary>The rows stop listening to the world.</summary>
    public virtual void Deinit()
    {
        foreach (var item in _items)
            item.Deinit();
    }

    /// <summary>Makes a new row from listItemPrefab under content and adds it to the list.</summary>
    protected T CreateItem()
    {
        var item = Instantiate(listItemPrefab, content);
        _items.Add(item);
        return item;
    }

    public void OnScrollChanged(Vector2 pos)
    {
        // Unity's overloaded bool check treats destroyed references as missing, so broken links
        // log an error and skip the pass.
        if (!viewport || !parentContent || !this.content)
        {
            Debug.LogError($"SmartList<{typeof(T).Name}>.OnScrollChanged: Иди пешкодрал, ты автоссылки поломатал! ({gameObject.name})");
            return;
        }

        GetFirstAndLast(out var firstItem, out var lastItem);

        for (int i = 0; i < _items.Count; i++)
        {
            var item = _items[i];

            // Indices past the end are harmless, since only existing rows are visited.
            if (firstItem <= i && i <= lastItem)
            {
                item.Show();
            }
            else
            {
                item.Hide();
            }
        }
    }

    void GetFirstAndLast(out int firstItem, out int lastItem)
    {
        if (_isHorizontal)
        {
            var width = OrientationTrigger.isHorizontal ? 1064f : 1064f;

            // Rows are windowed only when the strip is longer than twice the fixed width of 1064,
            // that is above 2128; shorter lists show every row.
            if (content.childCount > 0 && (content.childCount * _itemWidth) > width * 2)
            {
                var firstVisibleX = -scroll.content.localPosition.x;
                var lastVisibleX = firstVisibleX + width;

                // Example: a cell width of 200 and content x -450 give first 2 and last 2 + 5 = 7.
                var firstItemInScroll = (int)(firstVisibleX / _itemWidth);
                var lastItemInScroll = firstItemInScroll + (int)(width / _itemWidth);
                firstItem = firstItemInScroll;
                lastItem = lastItemInScroll;
            }
            else
            {
                firstItem = 0;
                lastItem = _items.Count - 1;
            }
        }
        else
        {
            var firstVisibleY = scroll.content.anchoredPosition.y;
            var lastVisibleY = firstVisibleY + scroll.viewport.rect.height;

            // Example: cell 300, scroll y 650 and viewport 1000 give first 2 and last 5. The int
            // cast truncates toward zero, so a y of -250 still gives first 0.
            var firstItemInScroll = (int)(firstVisibleY / _itemWidth);
            var lastItemInScroll = firstItemInScroll + (int)(viewport.rect.height / _itemWidth);

            firstItem = firstItemInScroll;
            lastItem = lastItemInScroll;
        }
    }

    public void OnOrientationChanged(OrientationEventData eventData)
    {
        // Lists without an orientationTrigger ignore orientation events.
        if (null != orientationTrigger)
        {
            UpdateOrientation(eventData.isHorizontal);
            OnScrollChanged(scroll.content.localPosition);
        }
    }

    public void GetItemPosition(T item, out Vector3 pos, out int visibility)
    {
        int isVisible = 1;
        if (_isHorizontal)
        {
            var firstVisibleX = -scroll.content.localPosition.x;
            var lastVisibleX = firstVisibleX + viewport.rect.width;

            pos = item.transform.localPosition;

            // Example: content x -300 and viewport width 800 give the window 300..1100; local x
            // 100 with a parent width of 600 becomes 400, which is visible (0).
            pos.x += parentContent.rect.width / 2f;
                        Debug.Log("normalPos: "+pos.x+" visibleX: "+firstVisibleX+" - "+lastVisibleX);

            if (pos.x < firstVisibleX)
            {
                isVisible = -1; // not visible
            }
            else if (pos.x > lastVisibleX)
            {
                isVisible = 1; // not visible
            }
            else
            {
                isVisible = 0; // visible
            }
        }
        else
        {
            var firstVisibleY = scroll.content.localPosition.y;
            var lastVisibleY = firstVisibleY + viewport.rect.height;

            pos = item.transform.localPosition;

            pos.y -= parentContent.rect.height / 2f;

            // Vertically the signs flip: below the window is 1, and above it is -1.
            if (pos.y < firstVisibleY)
            {
                isVisible = 1; // not visible
            }
            else if (pos.y > lastVisibleY)
            {
                isVisible = -1; // not visible
            }
            else
            {
                isVisible = 0; // visible
            }
        }

        visibility = isVisible;
    }
}

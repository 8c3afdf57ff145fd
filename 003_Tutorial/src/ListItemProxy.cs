/*
 * A list row that creates its view from a prefab lazily. Init stores the prefab and data; the
 * first Show instantiates the view under the row with zero local offset and unit scale, and every
 * Show hands Data to it.
 */
using UnityEngine;

public class ListItemProxy<ViewType, DataType> : SmartListItem where ViewType : MonoBehaviour, IPoolable<DataType>, ITutorialListItem
{
    /// <summary>
    /// Valid only after the first Show has created the view.
    /// </summary>
    public float Height => view.GetHeight();

    ViewType _prefab;
    DataType _data;
    public DataType Data => _data;

    ViewType view;

    public void Init(ViewType prefab, DataType data)
    {
        _prefab = prefab;
        _data = data;
    }

    public override void Deinit()
    {
        if (null != view)
            view.Deinit();
    }
    public override void Show()
    {
        base.Show();

        if (null == view)
        {
            view = Instantiate(_prefab);
            view.transform.SetParent(transform);
            view.transform.localPosition = Vector3.zero;
            view.transform.localScale = Vector3.one;
        }

        view.Show(Data);
    }

    public override void Hide()
    {
        if (null != view)
        {
            view.Hide();
            // OnRemoved is raised immediately after view.Hide returns.
            OnHideAnimationEnded();
        }
    }

    public override Vector3 GetPosition()
    {
        if (null == view)
            return transform.position;
        return view.transform.position;
    }
}

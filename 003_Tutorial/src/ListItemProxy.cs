using UnityEngine;

public class ListItemProxy<ViewType, DataType> : SmartListItem where ViewType : MonoBehaviour, IPoolable<DataType>, ITutorialListItem
{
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

        view.Init(Data);
    }

    public override void Hide()
    {
        if (null != view)
            view.Hide(this.OnHideAnimationEnded);
    }

    public override Vector3 GetPosition()
    {
        switch (AssistantManager.currentTutorial.name)
        {
            case "BUILD_HOTEL":
                return view.transform.Find("BuildImage").position;
            case "CHANGE_ZONE_TYPE":
                return view.transform.Find("ButtonStoreBuy").position;
            case "OPEN_STORAGE":
                return view.transform.Find("ButtonStoreBuy").position;
            case "OPEN_EQUIP_MENU":
                return view.transform.position;
            case "OPEN_MODERNIZE_MENU":
                return view.transform.position;
            case "HOTEL_SUCCESS":
                return view.transform.Find("BuildedUpImage").position;
            case "OPEN_RESEARCH_MENU":
                return view.transform.position;
            default:
                Debug.LogWarning("ListItemProxy.GetPosition: default position - tutorial =" + AssistantManager.currentTutorial.name);
                return Vector3.zero;
        }
    }
}

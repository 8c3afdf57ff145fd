using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class BusResearchUI : IStateGUIWithWindow<BusResearchWindow>
{
    public SharedUI sharedUI;
    public SharedTopUI topUI;

    public RectTransform tutorialArrow;
    public RectTransform tutorialArrowSwipe;
    public StrategicCameraControl strategicCamera;

    public BusWindow BusWindow => window.bus;
    public override void Awake()
    {
        base.Awake();
        window.transform.localPosition = window.transform.localPosition + new Vector3(0, UIResolver.Instance.GetTopSafeArea(), 0);
    }

    public override void Show()
    {
        base.Show();
        CursorManager.Instance.enabled = false;
    }

    public override void Hide()
    {
        base.Hide();
        CursorManager.Instance.enabled = true;
    }
}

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
        window.transform.localPosition = window.transform.localPosition + new Vector3(0, Screen.height - Screen.safeArea.yMax, 0);
    }

    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    public void SetTutorialArrow(bool show, string arg0 = null, string key = null)
    {
        tutorialArrow.gameObject.SetActive(show);
    }
}

/*
 * Holds the research tab's scene references and places the tutorial arrow over the first row of a
 * given research in BusResearchWindow.
 */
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
        // The same safe-area shift as the building tab: local y grows by Screen.height minus
        // safeArea.yMax.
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

    /// <summary>Shows or hides the tutorial's arrow; it points at the row of the item the key names, when the list has it.</summary>
    public void SetTutorialArrow(bool show, string arg0 = null, string key = null)
    {
        if (key != null && FSM.instance.database.researches.GetResearch(key) is { } data)
        {
            window.GetItemPosition(data, out var position, out var visibility);
            // A research that names several buildings has several rows; the arrow goes to the
            // first one GetItemPosition finds.
            tutorialArrow.position = visibility == 1 ? position : tutorialArrow.position;
        }
        tutorialArrow.gameObject.SetActive(show);
    }
}

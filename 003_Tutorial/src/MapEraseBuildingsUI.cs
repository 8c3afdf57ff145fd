/*
 * Holds scene references for the erase-buildings screen: the shared and top panels, two tutorial
 * arrows and the strategic camera. Its Awake, Show and Hide only defer to the base class.
 */
using UnityEngine;

public class MapEraseBuildingsUI : IStateGUIWithWindow<MapEraseBuildingsWindow>, IMapDrawUI
{
    public SharedUI sharedUI;
    public SharedTopUI topUI;

    public GameObject tutorialArrow;
    public GameObject fieldTutorialArrow;
    
    public StrategicCameraControl strategicCamera;
    
    public override void Awake()
    {
        base.Awake();
    }

    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    public SharedUI SharedUI => sharedUI;
    public SharedTopUI TopUI => topUI;
}

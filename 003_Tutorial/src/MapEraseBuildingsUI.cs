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
    }

    public override void Show()
    {
    }

    public override void Hide()
    {
    }

    public SharedUI SharedUI => sharedUI;
    public SharedTopUI TopUI => topUI;
}

using RenvoLin;
using UnityEngine;
using UnityEngine.AddressableAssets;

public class MapEraseBuildingsWindow : MapDrawWindow
{
    public AssetReference eraserSprite;

    private MapEraseBuildingsState _state;

    public new void Show()
    {
        base.Show();

        _state ??= GameLogic.Instance.machine.GetState<MapEraseBuildingsState>();

        _drawState = _state;
    }
    
    public new void Hide()
    {
        cameraControl.DisableControl();
        base.Hide();
    }
}

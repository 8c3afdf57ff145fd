using RenvoLin;
using TMPro;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.UI;

public class MapDrawWindow : MonoBehaviour
{
    public AssetReference smallMarkerSprite;
    public AssetReference bigMarkerSprite;
    public ItemProxy toolProxyPrefab;
    public StrategicCameraControl cameraControl;
    public Transform content;
    public Image buildButton;
    public Image cancelButton;
    public TMP_Text helpText;
    protected IMapDrawState _drawState;
    private int _currentToolSize;
    private MapDragMode _drawMode = MapDragMode.NONE;
    private bool isMarkersAddMode;

    public virtual void Show()
    {
        Log.Debug(this, "START");
    }

    public virtual void Hide()
    {
        Log.Debug(this, "STOP");
    }

    private void OnMapClick(Point pos)
    {
        Click(pos);
    }

    private void OnCellOver(Point point)
    {
        if (_drawMode != MapDragMode.NONE)
        {
            Click(point);
        }
    }

    private void Click(Point pos)
    {
        cameraControl.ChangePosition(pos);
        if (isMarkersAddMode)
            _drawState.Draw(_currentToolSize, pos);
        else
        {
            _drawState.Erase(_currentToolSize, pos);
        }
    }

    private void OnDragModeSwitched(Point pos, MapDragMode mode)
    {
        _drawMode = mode;
        if (_drawMode == MapDragMode.NONE)
        {
            return;
        }
        cameraControl.ChangePosition(pos);
        switch (_drawMode)
        {
            case MapDragMode.DRAW:
                _drawState.Draw(_currentToolSize, pos);
                break;
            case MapDragMode.ERASE:
                _drawState.Erase(_currentToolSize, pos);
                break;
        }
    }

    public void OnApproveBuildClick()
    {
        _drawState.OnApproveBuildClick();
    }

    public void OnCancelBuildClick()
    {
        _drawState.OnCancelBuildClick();
    }
}

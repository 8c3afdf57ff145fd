/*
 * Turns camera taps and drags on the map into Draw or Erase calls on a map draw state, and
 * forwards the approve and cancel buttons to that state. Show subscribes to the camera's click,
 * cell-over and drag-mode events and switches to add mode. Hide must be called to unsubscribe
 * those handlers. This class never assigns _drawState, so a subclass must set it before any event
 * arrives.
 */
using System.Collections.Generic;
using RenvoLin;
using TMPro;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.UI;

public class MapDrawWindow : MonoBehaviour
{
    public AssetReference smallMarkerSprite;
    public AssetReference bigMarkerSprite;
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
        isMarkersAddMode = true;
        if (_currentToolSize <= 0)
            _currentToolSize = 1;
        cameraControl.OnMapClick += OnMapClick;
        cameraControl.OnCellOver += OnCellOver;
        cameraControl.OnDragModeSwitched += OnDragModeSwitched;
    }

    public virtual void Hide()
    {
        Log.Debug(this, "STOP");
        cameraControl.OnMapClick -= OnMapClick;
        cameraControl.OnCellOver -= OnCellOver;
        cameraControl.OnDragModeSwitched -= OnDragModeSwitched;
    }

    /// <summary>Chooses what a tap does: mark cells (true) or unmark them (false).</summary>
    public void SetMarkersAddMode(bool addMode)
    {
        isMarkersAddMode = addMode;
    }

    /// <summary>The side, in cells, of the square a tap marks or unmarks.</summary>
    public void SetToolSize(int size)
    {
        _currentToolSize = Mathf.Max(size, 1);
    }

    /// <summary>Shows the marked cells on the map.</summary>
    public void UpdateMarkersDisplay(List<BuildingMarkerInfo> markers)
    {
        // Asks the FSM for the MapView state and falls back to searching the scene. If neither
        // finds one, the markers are not shown.
        var mapView = FSM.instance.GetState<MapView>() ?? FindObjectOfType<MapView>();
        if (mapView != null)
            mapView.UpdateCurrentBuildingMarkers(markers);
    }

    private void OnMapClick(Point pos)
    {
        Click(pos);
    }

    private void OnCellOver(Point point)
    {
        // Hovering paints only while a drag is active. These cells follow isMarkersAddMode, while
        // the first cell of the drag follows the drag mode.
        if (_drawMode != MapDragMode.NONE)
        {
            Click(point);
        }
    }

    private void Click(Point pos)
    {
        // The camera moves to each touched cell before the brush is applied.
        cameraControl.FocusAt(pos, 0.3f, null);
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
        // When a drag ends, the handler only records NONE, which stops OnCellOver from painting.
        if (_drawMode == MapDragMode.NONE)
        {
            return;
        }
        cameraControl.FocusAt(pos, 0.3f, null);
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

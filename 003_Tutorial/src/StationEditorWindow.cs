/*
 * The station editor's window. Init resets everything, builds one tool button for each entry in
 * Tools, selects the first, creates a TemplateEditorView for the template and shows its name and
 * size. Show subscribes to the camera control's map events and Hide unsubscribes from them. While
 * the drag mode is Draw, taps and drags become paint strokes through StationEditorState.Draw. The
 * name and size inputs are parsed here and sent to the state, which calls UpdateSize back to
 * refresh the inputs, background, camera and cells.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class StationEditorWindow : MonoBehaviour
{
    public MapDrawerToolUIControl toolPrefab;
    public Transform content;
    public SpriteRenderer mapBackground;
    public Transform itemsUIContent;
    public ScrollRect itemsUIScrollRect;
    public TMP_InputField nameText;
    public TMP_InputField widthInput;
    public TMP_InputField heightInput;
    public TemplateEditorView templateView;
    public StrategicCameraControl cameraControl;
    private StationEditorState state;
    private LevelData _levelData;
    private Point _size;
    private List<ToolUIControl> _controls = new List<ToolUIControl>();
    private Point dragMode;
    private Vector3 _scaleStartPoint;
    private Vector3 _originalScale;
    private Vector3 _originalSize;
    private Vector3 _originalPos;
    private float percentX = 1f;
    private float percentY = 1f;
    private bool _dragging;
    private MapDragMode _drawMode;
    private MapDrawerToolUIControl _currentToolControl;
    private int _currentToolSize;

    [System.NonSerialized] private TemplateData _template;

    /// <summary>
    /// None when no tool button is selected, which makes Draw change nothing.
    /// </summary>
    private MapDrawerTool CurrentTool { get => _currentToolControl != null ? _currentToolControl.type : MapDrawerTool.None; }

    /// <summary>
    /// The order here sets the button order, and Init selects the first entry.
    /// </summary>
    private static readonly MapDrawerTool[] Tools =
    {
        MapDrawerTool.Ground, MapDrawerTool.GroundEraser, MapDrawerTool.Forest, MapDrawerTool.Mountain, MapDrawerTool.ObstacleEraser
    };

    public void Show()
    {
        gameObject.SetActive(true);
        // Clicks and drags share one handler, so a single tap paints just as a drag over one cell
        // does.
        cameraControl.OnMapClick += OnCellDragOver;
        cameraControl.OnCellDragOver += OnCellDragOver;
        cameraControl.OnCellOver += OnCellOver;
        cameraControl.OnDragModeSwitched += OnDragModeSwitched;
    }

    public void Hide()
    {
        cameraControl.OnMapClick -= OnCellDragOver;
        cameraControl.OnCellDragOver -= OnCellDragOver;
        cameraControl.OnCellOver -= OnCellOver;
        cameraControl.OnDragModeSwitched -= OnDragModeSwitched;
        gameObject.SetActive(false);
    }

    public void Init(TemplateData data, TemplatesDB db)
    {
        // Init runs again when the state reloads templates, so the old buttons, view and
        // subscriptions are removed first; Show at the end subscribes once more, and each event
        // keeps a single handler.
        Deinit();
        state = FSM.instance.GetState<StationEditorState>();
        _template = data;
        _currentToolSize = 1;
        _drawMode = MapDragMode.Draw;
        foreach (var tool in Tools)
            CreateItemControl(tool);
        OnToolClick(_controls[0]);

        // A new view replaces the old one each time; Deinit above has already cleared the old one.
        templateView = new TemplateEditorView();
        templateView.Init(data, content);
        UpdateName(data.name);
        UpdateSize(new Point(data.width, data.height));
        Show();
    }

    /// <summary>Paints the current tool on a cell the pointer taps or drags over.</summary>
    private void OnCellDragOver(Point pos)
    {
        if (_drawMode == MapDragMode.Draw)
            state.Draw(CurrentTool, _currentToolSize, pos);
    }

    private void OnDragModeSwitched(Point pos, MapDragMode mode)
    {
        _drawMode = mode;
        // The cell where the mode changed is handled at once, so switching into Draw paints that
        // cell.
        OnCellDragOver(pos);
    }

    public void Deinit()
    {
        Hide();
        // ToArray copies the list, because RemoveItemControl removes from _controls during the
        // loop.
        foreach (var control in _controls.ToArray())
            RemoveItemControl(control);
        _currentToolControl = null;
        templateView?.Deinit();
        _template = null;
    }

    private ToolUIControl CreateItemControl(MapDrawerTool tool)
    {
        var control = Instantiate(toolPrefab, itemsUIContent);
        control.Init(tool, Global.instance.GetToolIcon(tool));
        control.OnToolClick += OnToolClick;
        _controls.Add(control);
        return control;
    }

    private void OnToolClick(ToolUIControl toolUiControl)
    {
        _currentToolControl?.SetSelected(false);
        // The cast gives null for a control that is not a MapDrawerToolUIControl, and CurrentTool
        // then reads None.
        _currentToolControl = toolUiControl as MapDrawerToolUIControl;
        toolUiControl.SetSelected(true);
    }

    private void OnCellOver(Point point)
    {
    }

    private void RemoveItemControl(ToolUIControl control)
    {
        control.OnToolClick -= OnToolClick;
        control.Deinit();
        _controls.Remove(control);
        Destroy(control.gameObject);
    }

    public void OnNameChanged(string newName)
    {
        state.ChangeName(newName);
    }

    public void OnWidthChanged(string newWidth)
    {
        // Text that is not a whole number is ignored, and the other side keeps the last size
        // shown.
        if (int.TryParse(newWidth, out var width))
            state.ChangeSize(new Point(width, _size.y));
    }

    public void OnHeightChanged(string newHeight)
    {
        if (int.TryParse(newHeight, out var height))
            state.ChangeSize(new Point(_size.x, height));
    }

    /// <summary>Shows the template's new size: the inputs, the background, the camera bounds and the cells.</summary>
    public void UpdateSize(Point size)
    {
        // Kept so that the width and height handlers can pair one new side with the current other
        // side.
        _size = size;
        widthInput.text = size.x.ToString();
        heightInput.text = size.y.ToString();
        // The background scales with the grid: for 10 by 8 cells it is 10 cell widths by 8 cell
        // heights.
        mapBackground.transform.localScale = new Vector3(size.x * Settings.CELL_WIDTH_UNITS, size.y * Settings.CELL_HEIGHT_UNITS, 1);
        cameraControl.UpdateSize(size.x, size.y);
        // Redraws the whole grid, which also lets the view resize its cell arrays to the new size.
        templateView.UpdateGround(Point.zero, size);
        templateView.UpdateObstacles(Point.zero, size);
    }

    public void OnSaveClick()
    {
        state.Save();
    }

    public void OnBackClick()
    {
        FSM.instance.PopState();
    }

    public void UpdateName(string newName)
    {
        nameText.text = newName;
    }
}

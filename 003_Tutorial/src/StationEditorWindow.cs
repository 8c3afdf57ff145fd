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
    public ItemProxy toolProxyPrefab;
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
    private ItemProxy _currentItem;
    private List<ToolUIControl> _controls = new List<ToolUIControl>();
    private List<ItemProxy> _items = new List<ItemProxy>();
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

    private MapDrawerTool CurrentTool { get => default; }

    public void Show()
    {
    }

    public void Hide()
    {
    }

    public void Init(TemplateData data, TemplatesDB db)
    {
    }

    private void OnCellDragOver(Point pos)
    {
    }

    private void OnDragModeSwitched(Point pos, MapDragMode mode)
    {
    }

    public void Deinit()
    {
    }

    private ToolUIControl CreateItemControl(MapDrawerTool tool)
    {
        return default(ToolUIControl);
    }

    private void OnToolClick(ToolUIControl toolUiControl)
    {
    }

    private void OnCellOver(Point point)
    {
    }

    private void RemoveItemControl(ToolUIControl control)
    {
    }

    public void OnNameChanged(string newName)
    {
    }

    public void OnWidthChanged(string newWidth)
    {
    }

    public void OnHeightChanged(string newHeight)
    {
    }

    public void UpdateSize(Point size)
    {
    }

    public void OnSaveClick()
    {
    }

    public void OnBackClick()
    {
    }

    public void UpdateName(string newName)
    {
    }
}

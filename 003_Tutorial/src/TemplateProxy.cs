using System;
using UnityEngine;
using UnityEngine.EventSystems;

public class TemplateProxy : MonoBehaviour, IDragHandler, IBeginDragHandler, IEndDragHandler, ISelectableTemplate, IPointerClickHandler
{
	public BoxCollider2D boxCollider;
	public SpriteRenderer sprite;
	/// <summary>The template's picture, which follows the pointer while the proxy is dragged.</summary>
	public RectTransform templateRectTransform;

	public Action<TemplateProxy, PointerEventData> OnDragged;
	public Action<TemplateProxy, PointerEventData> OnDragStarted;
	public Action<TemplateProxy, PointerEventData> OnDragEnded;
	public Action<TemplateProxy> onClick;
	public Action<Point, MapDragMode> OnDragModeSwitched;

	/// <summary>The number the map editor gives the station while it is dragged.</summary>
	[NonSerialized]
	public int id;
	/// <summary>False while the proxy is dragged over a cell where the station cannot stand.</summary>
	[NonSerialized]
	public bool isValid = true;

	/// <summary>Cells to local units on the map editor's map.</summary>
	public const float CellSize = 15f;

	private bool _selected;
	public StationInfo stationInfo;
	private TemplateEditorView _templateView;

	[NonSerialized]
	private TemplateData _data;

	public TemplateData data => _data;

	private void SetData(TemplateData value)
	{
		_data = value;
		if (value == null)
			return;
		boxCollider.size = new Vector2(value.width, value.height) * CellSize;
		_templateView ??= new TemplateEditorView();
		EditorDataStore.EnsureGrid(value);
		_templateView.Init(value, transform);
	}

	public TemplateData GetData()
	{
		return _data;
	}

	public void Init(TemplateData templateData, Point pos, StationInfo info)
	{
		stationInfo = info;
		SetData(templateData);
		Move(pos);
		Select(false);
	}

	/// <summary>A proxy of the template that stands for no station yet.</summary>
	public void Init(TemplateData templateData)
	{
		Init(templateData, Point.zero, null);
	}

	public void Deinit()
	{
		_templateView?.Deinit();
		onClick = null;
		OnDragged = null;
		OnDragStarted = null;
		OnDragEnded = null;
		OnDragModeSwitched = null;
	}

	/// <summary>Puts the proxy on a cell of the map.</summary>
	public void Move(Point pos)
	{
		transform.localPosition = new Vector3(pos.x, pos.y) * CellSize;
	}

	public void OnDrag(PointerEventData eventData)
	{
		OnDragged?.Invoke(this, eventData);
	}

	public void OnBeginDrag(PointerEventData eventData)
	{
		OnDragStarted?.Invoke(this, eventData);
	}

	public void OnEndDrag(PointerEventData eventData)
	{
		templateRectTransform.localPosition = Vector3.zero;
		OnDragEnded?.Invoke(this, eventData);
	}

	public void Select(bool select)
	{
		_selected = select;
		sprite.color = select ? Color.green : Color.white;
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		onClick?.Invoke(this);
	}

	public bool Check(StationInfo station, StationInfo stationLeft, StationInfo stationRight, StationInfo stationTop, StationInfo stationBottom)
	{
		return false;
	}
}

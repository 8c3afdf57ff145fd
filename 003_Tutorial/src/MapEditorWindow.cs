/*
 * Drives a level map editor that shows a palette of templates from a TemplatesDB beside views of
 * the level's stations on a grid of 15-unit cells. Dragging a palette entry spawns an unplaced
 * proxy that follows the pointer. On release, that proxy is swapped for a new station at the hit
 * cell if the cell is free. Dragging a placed station moves it, or snaps it back when the drop is
 * invalid. Clicks select a template or a station; the station's id field moves it and its cost
 * fields edit its station data. Init must run first, and Deinit undoes its subscriptions and
 * objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Entitas;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public partial class MapEditorWindow : MonoBehaviour
{
	[SerializeField] public TMP_InputField widthInput;

	[SerializeField] public TMP_InputField heightInput;
	[SerializeField] public SpriteRenderer mapBackground;

	[SerializeField] public StrategicCameraControl cameraControl;

	/// <summary>
	/// The level being edited; its size, name and station positions are written into it directly.
	/// </summary>
	private LevelData _levelData;

	[SerializeField] public TemplateUIControl templatePrefab;
	[SerializeField] public TemplateProxy     templateObjectPrefab;

	[SerializeField] public Transform templatesContent;

	[SerializeField] public Transform templatesObjectsContent;

	[SerializeField] public Button       editButton;
	[SerializeField] public Button       removeButton;
	[SerializeField] public TMP_InputField nameText;

	[SerializeField] public ScrollRect scrollRect;

	[SerializeField] public GameObject stationCostContent;

	[SerializeField] public TMP_InputField idInput;

	[SerializeField] public TMP_InputField stationCostM;
	[SerializeField] public TMP_InputField stationCostO;


	/// <summary>
	/// The proxy being dragged, either an unplaced one from the palette (no stationInfo) or a
	/// placed station; it is cleared when a drag ends.
	/// </summary>
	private TemplateProxy _currentTemplate;
	/// <summary>
	/// The palette template picked by a click; a second click on it clears it.
	/// </summary>
	private ISelectableTemplate _selectedTemplate;
	/// <summary>
	/// The selected station and the station data its cell maps to; while that data is null, cost
	/// edits do nothing.
	/// </summary>
	private StationInfo   _currentStation;
	private StationData   _currentStationData;

	/// <summary>
	/// Views on the map: the placed stations plus any unplaced proxy being dragged.
	/// </summary>
	private List<TemplateProxy> _levelItems;

	private MapEditorState state;

	/// <summary>
	/// Palette controls, kept so that Deinit can release and destroy them.
	/// </summary>
	private List<TemplateUIControl> _controls;

	public void Show()
	{
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	/// <summary>
	/// The lists are created before RenderList because CreateTemplate and CreateStationView add to
	/// them. _levelData is set first because UpdateSize writes into it.
	/// </summary>
	public void Init(TemplatesDB db, LevelData level)
	{
		_levelData = level;
		_templatesDb = db;
		_editorState = FSM.instance.GetState<global::MapEditorState>();
		_levelItems = new List<TemplateProxy>();
		_controls   = new List<TemplateUIControl>();
		state       = MapEditorState.Default;
		editButton.onClick.AddListener(OnEditClick);
		cameraControl.OnCellOver += OnCellOver;
		cameraControl.OnMapClick += OnMapClick;
		RenderList(level.stations.ToArray(), db);
		UpdateSize(new Point(level.width, level.height));

		widthInput.text  = _levelData.width.ToString();
		heightInput.text = _levelData.height.ToString();
		nameText.text    = _levelData.name;
	}

	/// <summary>
	/// Each cell is 15 units, so the background goes to the far corner: width 4 and height 3 put it
	/// at (-60, 45). The camera bounds follow the same corner.
	/// </summary>
	public void UpdateSize(Point size)
	{
		_levelData.width = size.x;
		_levelData.height = size.y;
		var newSize = new Vector3(-15f * size.x, 15f * size.y, 1);
		mapBackground.transform.localPosition = newSize;

		cameraControl.SetNewBounds(new Vector2(newSize.x, newSize.y));
	}

	/// <summary>
	/// Undoes Init by removing the listeners and destroying every palette control and map view, so
	/// a later Init starts from empty lists.
	/// </summary>
	public void Deinit()
	{
		editButton.onClick.RemoveListener(OnEditClick);
		cameraControl.OnCellOver -= OnCellOver;
		cameraControl.OnMapClick -= OnMapClick;
		_selectedTemplate = null;
		_currentStation = null;
		foreach (var templateUiControl in _controls)
		{
			templateUiControl.Deinit();
			Destroy(templateUiControl.gameObject);
		}

		foreach (var proxy in _levelItems)
		{
			proxy.onClick   -= OnTemplateClick;
			proxy.OnDragged -= OnDragged;
			proxy.OnDragStarted -= OnDragStarted;
			proxy.OnDragEnded -= OnDragEnded;
			Destroy(proxy.gameObject);
		}
		_controls.Clear();
		_levelItems.Clear();
	}

	public TemplateUIControl CreateTemplate(TemplateData temp)
	{
		var newTempUi = Instantiate(templatePrefab, templatesContent);
		newTempUi.Init(temp, scrollRect);
		newTempUi.evOnClick     += OnTemplateClick;
		newTempUi.evOnBeginDrag += OnDragStarted;
		newTempUi.evOnEndDrag   += OnDragEnded;
		newTempUi.evOnDrag      += OnDragged;

		_controls.Add(newTempUi);
		return newTempUi;
	}

	/// <summary>
	/// Finds the palette control for the template among templatesContent's children; a template
	/// with no control there is a no-op.
	/// </summary>
	private void RemoveTemplate(TemplateData data)
	{
		var template = templatesContent.GetComponentsInChildren<TemplateUIControl>()
			.FirstOrDefault(t => t != null && t.templateData == data);

		if (template != null)
		{
			template.evOnClick     -= OnTemplateClick;
			template.evOnBeginDrag -= OnDragStarted;
			template.evOnEndDrag   -= OnDragEnded;
			template.evOnDrag      -= OnDragged;
			if (_controls.Contains(template))
				_controls.Remove(template);
			Destroy(template.gameObject);
		}
	}

	/// <summary>
	/// While an unplaced proxy of this template already exists, the drag makes no second one.
	/// Otherwise the new proxy starts at the hit cell and becomes the proxy that OnDragged moves.
	/// </summary>
	private void OnDragStarted(TemplateUIControl dragged, PointerEventData eventData)
	{
		var oldTemplate = templatesObjectsContent.GetComponentsInChildren<Transform>().FirstOrDefault(trans =>
		{
			return trans.gameObject.GetComponent<TemplateProxy>() != null
			       && trans.gameObject.GetComponent<TemplateProxy>().data == dragged.templateData
			       && trans.gameObject.GetComponent<TemplateProxy>().stationInfo == null;
		});

		if (oldTemplate != null)
			return;

		var pos      = HitMap(eventData.position);
		var newProxy = Instantiate(templateObjectPrefab, templatesObjectsContent);
		newProxy.Init(dragged.templateData);
		newProxy.Move(pos);
		_currentTemplate        = newProxy;
		newProxy.onClick        += OnTemplateClick;
		newProxy.OnDragged      += OnDragged;
		newProxy.OnDragEnded    += OnDragEnded;
		newProxy.OnDragModeSwitched += OnDragModeSwitched;
		_levelItems.Add(newProxy);
		// The proxy has no stationInfo yet, so Move only resets the state to Default.
		Move(newProxy.stationInfo, detectMapPos(pos));
	}

	/// <summary>
	/// Raycasts on the Map layer within 30 units and turns the hit's local point into a cell by
	/// dividing by 15: a local point of (45, 30) gives (3, 2) before AsPoint. With no hit, it falls
	/// back to _pointerCell.
	/// </summary>
	Point HitMap(Vector2 pos)
	{
		var ray = Camera.main.ScreenPointToRay(pos);
		var hit = Physics2D.Raycast(ray.origin, ray.direction, 30f, 1 << LayerMask.NameToLayer("Map"));
		if (hit.transform == null)
			return _pointerCell;
		return ((Vector2) hit.transform.InverseTransformPoint(hit.point) / 15f).AsPoint();
	}

	private void OnDragged(TemplateUIControl draggedControl, PointerEventData eventData)
	{
		if (_currentTemplate != null)
			_currentTemplate.Move(HitMap(eventData.position));
	}

	/// <summary>
	/// Ends a palette drag; Place does nothing unless the dragged proxy is of this same template.
	/// </summary>
	private void OnDragEnded(TemplateUIControl dragged, PointerEventData eventData)
	{
		var pos = HitMap(eventData.position);
		Place(dragged.templateData, detectMapPos(pos));
	}

	private void OnDragStarted(TemplateProxy dragged, PointerEventData eventData)
	{
		_currentTemplate = dragged;
	}

	/// <summary>
	/// Moves the view under the pointer and marks it valid only if the hit cell is free for this
	/// station; OnDragEnded reads that flag.
	/// </summary>
	private void OnDragged(TemplateProxy proxy, PointerEventData eventData)
	{
		if (proxy == null)
			return;

		var id  = _levelData.stations.Count(s => StationInfo.IsNullOrEmpty(s)) + 1;
		proxy.templateRectTransform.localPosition = cameraControl.screenToCameraPoint(eventData.position);
		var pos = HitMap(eventData.position);
		proxy.Move(pos);
		proxy.id = id;
		proxy.isValid = IsFree(detectMapPos(pos), proxy.stationInfo);
	}

	/// <summary>
	/// An invalid drop removes the proxy if it is unplaced and returns a placed station to its
	/// cell. A valid drop moves the station to the hit cell. isValid is true after either branch.
	/// </summary>
	private void OnDragEnded(TemplateProxy dragged, PointerEventData eventData)
	{
		if (!dragged.isValid)
		{
			var levelItem = _levelItems.Find(i => i == dragged && i.stationInfo == null);
			if (levelItem != null)
			{
				DestroyImmediate(levelItem.gameObject);
				_levelItems.Remove(levelItem);
			}
			// A station dragged where it cannot stand goes back to its cell.
			if (dragged.stationInfo != null)
				dragged.Move(dragged.stationInfo.point);
			dragged.isValid = true;
		}
		else
		{
			var pos = HitMap(eventData.position);
			dragged.Select(false);
			var pPos = detectMapPos(pos);
			Move(dragged.stationInfo, pPos);
		}

		_currentTemplate = null;
	}

	/// <summary>
	/// Returning to Default ends any selection or editing mode; a null info does only that, because
	/// the proxy lookup also requires info.
	/// </summary>
	private void Move(StationInfo info, Point pos)
	{
		state = MapEditorState.Default;
		if (info != null)
			info.point = pos;
		// A station's id is the index of its cell: the selected station's price is now that of its new cell.
		if (info != null && info == _currentStation)
			_currentStationData = FindStationData(StationId(info));
		var proxy = _levelItems.Find(i => i.stationInfo == info && info != null);
		if (proxy != null)
			proxy.Move(pos);
	}

	/// <summary>
	/// The drag proxy is destroyed before the cell is checked, so a blocked drop leaves nothing
	/// behind.
	/// </summary>
	private void Place(TemplateData data, Point pos)
	{
		if (data == null)
			return;

		if (_currentTemplate != null && _currentTemplate.data == data)
		{
			// The proxy dragged out of the palette gives way to the placed station's own.
			_levelItems.Remove(_currentTemplate);
			Destroy(_currentTemplate.gameObject);

			var pPos = detectMapPos(pos);
			if (!IsFree(pPos, null))
			{
				Debug.Log($"A station already stands at {pPos}");
				_currentTemplate = null;
				return;
			}
			var info = new StationInfo
			{
				point      = pPos,
				templateId = data.id,
			};
			AddStation(info);
			CreateStationView(data, info);
		}

		_currentTemplate = null;
	}

	/// <summary>
	/// During a drag, this removes the template's palette control but not the template in the
	/// database. Otherwise it deletes the selected station and its view.
	/// </summary>
	public void OnRemoveProxyClick()
	{
		if (_currentTemplate != null)
		{
			RemoveTemplate(_currentTemplate.data);
			_currentTemplate = null;
		}
		else if (_currentStation != null)
		{
			var proxy = _levelItems.Find(i => i.stationInfo == _currentStation);
			if (proxy != null)
			{
				DestroyImmediate(proxy.gameObject);
				_levelItems.Remove(proxy);
			}

			RemoveStation(_currentStation);
			_currentStation = null;
			state = MapEditorState.Default;
		}
	}

	/// <summary>
	/// Clears the station views, then adds a palette control for each non-null template and a view
	/// for each non-empty station whose template is found. Returns true when at least one template
	/// was added.
	/// </summary>
	public bool RenderList(StationInfo[] list, TemplatesDB templatesDb)
	{
		var first = false;

		_levelItems.ForEach(i => Destroy(i.gameObject));
		_levelItems.Clear();

		foreach (var data in templatesDb.Templates.Where(t => t != null))
		{
			CreateTemplate(data);
			first = true;
		}

		foreach (var stationInfo in list.Where(s => !StationInfo.IsNullOrEmpty(s)))
		{
			var temp = templatesDb.FindTemplate(stationInfo.templateId);
			if (temp == null)
				continue;

			CreateStationView(temp, stationInfo);
		}

		return first;
	}

	private void CreateStationView(TemplateData temp, StationInfo info)
	{
		var newProxy = Instantiate(templateObjectPrefab, templatesObjectsContent);
		newProxy.Init(temp);
		newProxy.stationInfo = info;
		newProxy.Move(info.point);
		newProxy.onClick += OnTemplateClick;
		newProxy.OnDragStarted += OnDragStarted;
		newProxy.OnDragged     += OnDragged;
		newProxy.OnDragEnded   += OnDragEnded;
		_levelItems.Add(newProxy);
	}

	public void OnTemplateClick(TemplateUIControl control)
	{
		SelectTemplate(control);
	}

	public void OnTemplateClick(TemplateProxy proxy)
	{
		SelectStation(proxy.stationInfo);
	}

	/// <summary>
	/// Looks the station up by reference in the level; a station not found leaves the id empty and
	/// the cost fields unchanged. A null or empty station switches to Platform mode and hides the
	/// cost fields.
	/// </summary>
	private void SelectStation(StationInfo stationInfo)
	{
		var station = Array.Find(_levelData.stations, s => s == stationInfo);
		_currentStation     = stationInfo;
		_currentStationData = station != null ? FindStationData(StationId(station)) : null;
		state               = MapEditorState.StationSelected;

		idInput.text = station != null ? StationId(station).ToString() : "";
		if (station != null)
		{
			stationCostM.text = _currentStationData != null ? _currentStationData.cost.m.ToString() : "0";
			stationCostO.text = _currentStationData != null ? _currentStationData.cost.o.ToString() : "0";
		}

		if (StationInfo.IsNullOrEmpty(stationInfo))
		{
			state = MapEditorState.Platform;
			stationCostContent.gameObject.SetActive(false);
		}
		else
		{
			stationCostContent.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Text that does not parse gives 0, which is cell (0, 0). With width 5, id 12 maps to cell (2,
	/// 2). Ids outside 0 to width*height-1, or a taken cell, leave the station where it is.
	/// </summary>
	public void OnStationIdUpdated(string value)
	{
		if (_currentStation == null)
			return;
		int.TryParse(value, out var id);
		// A station's id is the index of its cell (LevelData.GetStation), so a new id moves the station there.
		if (_levelData.width <= 0 || id < 0 || id >= _levelData.width * _levelData.height)
			return;
		var cell = new Point(id % _levelData.width, id / _levelData.width);
		if (!IsFree(cell, _currentStation))
		{
			Debug.Log($"Station id {id} is taken");
			return;
		}
		_currentStation.point = cell;
		var proxy = _levelItems.FirstOrDefault(l => l.stationInfo == _currentStation);
		if (proxy != null)
			proxy.Move(cell);
		_currentStationData = FindStationData(id);
	}

	/// <summary>
	/// Unparsable text sets the cost to 0; with no selected station data, the edit is dropped.
	/// </summary>
	public void OnStationMUpdated(string value)
	{
		if (_currentStationData == null)
			return;

		int.TryParse(value, out var m);
		_currentStationData.cost.m = m;
	}

	public void OnStationOUpdated(string value)
	{
		if (_currentStationData == null)
			return;
		int.TryParse(value, out var o);
		_currentStationData.cost.o = o;
	}

	private void SelectTemplate(ISelectableTemplate control)
	{
		_selectedTemplate?.Select(false);
		// A second click on the chosen template lets it go.
		_selectedTemplate = control == _selectedTemplate ? null : control;
		_selectedTemplate?.Select(true);
	}

	/// <summary>
	/// Edits the picked palette template first, and the selected station's template only when no
	/// palette template is picked.
	/// </summary>
	public void OnEditClick()
	{
		editButton.gameObject.SetActive(false);
		removeButton.gameObject.SetActive(true);
		state = MapEditorState.Editing;
		var template = _selectedTemplate?.data ?? (_currentStation != null ? _templatesDb.FindTemplate(_currentStation.templateId) : null);
		if (template != null)
			_editorState.EditTemplate(template);
	}

	/// <summary>
	/// The name suffix is the sum of a new GUID's 16 bytes, so it lies between 0 and 4080.
	/// </summary>
	public void OnAddClick()
	{
		state = MapEditorState.Default;


		var data  = new TemplateData();
		var guid  = Guid.NewGuid();
		var bytes = guid.ToByteArray();
		var res   = 0;
		for (int i = 0; i < bytes.Length; i++)
			res += bytes[i];

		data.name = "Some Name" + res.ToString();
		_templatesDb.AddTemplate(data);
		EditorDataStore.EnsureGrid(data);
		CreateTemplate(data);
	}


	public void OnDeleteClick()
	{
		state = MapEditorState.Editing;
		if (_selectedTemplate != null)
		{
			_templatesDb.RemoveTemplate(_selectedTemplate.data);
			RemoveTemplate(_selectedTemplate.data);
		}
	}

	public void OnBackClick()
	{
		state = MapEditorState.Default;
		FSM.instance.PopState();
	}

	public void OnSaveClick()
	{
		_editorState.Save();
	}

	public void OnNameChanged(string newName)
	{
		_levelData.name = newName;
	}

	/// <summary>
	/// The text must be a whole number, since int.Parse throws on anything else.
	/// </summary>
	public void OnWidthChanged(string newWidth)
	{
		UpdateWidth(int.Parse(newWidth));
	}

	public void OnHeightChanged(string newHeight)
	{
		UpdateSize(new Point(_levelData.width, int.Parse(newHeight)));
	}

	/// <summary>
	/// Saves first, then hands over to play.
	/// </summary>
	public void OnPlayClick()
	{
		OnSaveClick();
		_editorState.OnPlayClick();
	}

	public void UpdateWidth(int levelWidth)
	{
		UpdateSize(new Point(levelWidth, _levelData.height));
	}

	private void OnDragModeSwitched(Point pos, MapDragMode mode) {
	}
}

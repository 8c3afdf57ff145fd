using System;
using System.Linq;
using UnityEngine;

/// <summary>The map editor window's edit modes and its helpers for the level's stations.</summary>
public partial class MapEditorWindow
{
	/// <summary>
	/// What the window is doing. The window names its mode field's type MapEditorState, so inside the window that
	/// name means this enum; the editor's game state is reached as global::MapEditorState (_editorState).
	/// </summary>
	private enum MapEditorState
	{
		Default,
		StationSelected,
		Platform,
		Editing,
	}

	private TemplatesDB _templatesDb;
	private global::MapEditorState _editorState;

	/// <summary>The cell a map position falls in, kept inside the level.</summary>
	private Point detectMapPos(Point pos)
	{
		return new Point(Mathf.Clamp(pos.x, 0, Math.Max(_levelData.width - 1, 0)),
			Mathf.Clamp(pos.y, 0, Math.Max(_levelData.height - 1, 0)));
	}

	/// <summary>True when no station other than the given one stands on the cell.</summary>
	private bool IsFree(Point cell, StationInfo except)
	{
		return !_levelData.stations.Any(s => s != except && !StationInfo.IsNullOrEmpty(s) && s.point == cell);
	}

	/// <summary>A station's id: the index of its cell (see LevelData.GetStation).</summary>
	private int StationId(StationInfo station)
	{
		return station.point.LinearIndex(_levelData.width);
	}

	/// <summary>The price entry of a station id; a new entry is added for a station that has none yet.</summary>
	private StationData FindStationData(int id)
	{
		var stations = FSM.instance.database.stations;
		if (stations == null)
			return null;
		var data = stations.FindStation(id);
		if (data == null)
		{
			data = new StationData { id = id };
			stations._stations ??= new System.Collections.Generic.List<StationData>();
			stations._stations.Add(data);
		}
		return data;
	}

	/// <summary>The cell under the pointer, as the camera reports it: where a drag ends when the map's hit test finds nothing.</summary>
	private Point _pointerCell;

	private void OnCellOver(Point cell)
	{
		_pointerCell = cell;
	}

	/// <summary>
	/// A tap on the map. With a template chosen in the palette it drops the template on the cell, as a drag from the
	/// palette ending there; otherwise it selects the station standing on the cell, or moves the selected station there.
	/// </summary>
	private void OnMapClick(Point cell)
	{
		_pointerCell = cell;
		var station = _levelItems.Find(p => p.stationInfo != null && p.data != null && cell.x >= p.stationInfo.point.x && cell.y >= p.stationInfo.point.y
			&& cell.x < p.stationInfo.point.x + p.data.width && cell.y < p.stationInfo.point.y + p.data.height);
		if (_selectedTemplate is TemplateUIControl control)
		{
			var drag = new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current);
			OnDragStarted(control, drag);
			OnDragEnded(control, drag);
		}
		else if (station != null)
			OnTemplateClick(station);
		else if (_currentStation != null)
			Move(_currentStation, detectMapPos(cell));
	}

	private void AddStation(StationInfo info)
	{
		_levelData.stations = (_levelData.stations ?? new StationInfo[0]).Append(info).ToArray();
	}

	private void RemoveStation(StationInfo info)
	{
		_levelData.stations = (_levelData.stations ?? new StationInfo[0]).Where(s => s != info).ToArray();
	}
}

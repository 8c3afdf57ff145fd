/*
 * Loads station definitions from a Resources asset into a list sorted by id, and finds one by id,
 * returning null when none matches.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class StationsDB
{
	public void Init()
	{
		this._stationsSo = Resources.Load<StationsSO>("StationsSO");
		this._stations = new List<StationData>();
		this._stations.AddRange(this._stationsSo.stations);
		this._stations.Sort((StationData a, StationData b) => a.id.CompareTo(b.id));
	}

	public StationData FindStation(int id)
	{
		return this._stations.Find((StationData s) => s.id == id);
	}

	public List<StationData> _stations;

	private StationsSO _stationsSo;
}

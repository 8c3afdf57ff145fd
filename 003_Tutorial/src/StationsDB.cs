using System;
using System.Collections.Generic;
using UnityEngine;

public class StationsDB
{
	public void Init()
	{
		this._stationsSo = Resources.Load<StationsSO>("StationsSO");
		this._stations = new List<StationData>();
		for (int i = 0; i < this._stationsSo.Count; i++)
		{
			this._stations.Add(JsonUtility.FromJson<StationData>(this._stationsSo.station[i].text));
		}
		this._stations.Sort((StationData a, StationData b) => a.name.CompareTo(b.name));
	}

	public StationData FindStation(int id)
	{
		return this._stations.Find((StationData s) => s.id == id);
	}

	public List<StationData> _stations;

	private StationsSO _stationsSo;
}

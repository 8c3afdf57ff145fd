using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BuildingsDB
{
	public IEnumerable GetBuildings()
	{
		return this._buildings;
	}

	public BuildingData FindById(string id)
	{
		return this._buildings.Find((BuildingData b) => b.id == id);
	}

	public void Init()
	{
		this._buildingsSo = Resources.Load<BuildingsSO>("BuildingsSO");
		this._buildings = new List<BuildingData>();
		for (int i = 0; i < this._buildingsSo.Count; i++)
		{
			this._buildings.Add(JsonUtility.FromJson<BuildingData>(this._buildingsSo.building[i].text));
		}
		this._buildings.Sort((BuildingData a, BuildingData b) => a.name.CompareTo(b.name));
	}

	public List<BuildingData> _buildings;

	private BuildingsSO _buildingsSo;
}

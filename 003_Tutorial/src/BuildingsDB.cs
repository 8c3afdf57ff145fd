/*
 * Loads the building lists from a Resources asset, merges the eight categories into one list
 * sorted by name, and finds buildings by that name. Init must run before any lookup or
 * enumeration.
 */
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
		// Returns the first building whose name equals id, or null if none does.
		return this._buildings.Find((BuildingData b) => b.name == id);
	}

	public void Init()
	{
		this._buildingsSo = Resources.Load<BuildingsSO>("BuildingsSO");
		this._buildings = new List<BuildingData>();
		BuildingsSO so = this._buildingsSo;
		foreach (List<BuildingData> list in new[] { so.energy, so.research, so.batteries, so.offices2, so.oreConverters, so.ships, so.refillers, so.engineers })
		{
			this._buildings.AddRange(list);
		}
		this._buildings.Sort((BuildingData a, BuildingData b) => a.name.CompareTo(b.name));
	}

	public List<BuildingData> _buildings;

	private BuildingsSO _buildingsSo;
}

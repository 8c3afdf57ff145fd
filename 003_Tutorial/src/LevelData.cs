using System;
using UnityEngine;

[Serializable]
public class LevelData
{
	public StationInfo GetStation(int id)
	{
		foreach (StationInfo stationInfo in this.stations)
		{
			if (stationInfo.point.LinearIndex(this.width) == id)
			{
				return stationInfo;
			}
		}
		return null;
	}

	/// <summary>The largest id a station of this level can have: ids are cell indices.</summary>
	public int MaxId => this.width * this.height;

	public int width;

	public int height;

	public int id;

	[SerializeField]
	public StationInfo[] stations;

	public string name;

	public bool isValid;
}

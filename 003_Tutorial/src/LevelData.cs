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

	public int width;

	public int height;

	public int id;

	[SerializeField]
	public StationInfo[] stations;

	public string name;

	public bool isValid;
}

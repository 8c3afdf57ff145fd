/*
 * A station placement: a grid point plus a template id, where a negative template id marks an
 * empty slot.
 */
using System;

[Serializable]
public class StationInfo
{
	public StationInfo Clone()
	{
		return new StationInfo
		{
			point = this.point,
			templateId = this.templateId
		};
	}

	public static bool IsNullOrEmpty(StationInfo station)
	{
		return station == null || station.templateId < 0;
	}

	public Point point;

	public int templateId;
}

/*
 * Base of the per-type info panels, which BuildingInfoWindow fills through UpdateInfo after it
 * gives them the description text.
 */
using TMPro;
using UnityEngine;

public abstract class BuildingInfoControl : MonoBehaviour, IBuildingInfoControl
{
	public TMP_Text descText { get; set; }

	public abstract void UpdateInfo(BuildingData data, MapLogic logic, BuildingProtoComponent proto, GameEntity entity, BuildingWarning warning);
}

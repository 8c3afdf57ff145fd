using System.Collections.Generic;
using TMPro;

public class BuildingInfoShipControl : BuildingInfoControl
{
	public TMP_Text incomeText;

	public TMP_Text lifetimeText;

	private List<GameEntity> buffer;

	/// <summary>The money the ship makes each second with the converters beside it, and the seconds of its lifetime left.</summary>
	public override void UpdateInfo(BuildingData data, MapLogic logic, BuildingProtoComponent proto, GameEntity entity, BuildingWarning warning)
	{
		incomeText.text = logic.GetShipEffectiveProduction(entity, buffer ??= new List<GameEntity>()).ToString();
		lifetimeText.text = ((int)logic.GetLifetime(entity)).ToString();
	}
}

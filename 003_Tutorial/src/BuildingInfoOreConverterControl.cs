using TMPro;

public class BuildingInfoOreConverterControl : BuildingInfoControl
{
	public TMP_Text incomeText;

	/// <summary>What the converter adds to each ship beside it.</summary>
	public override void UpdateInfo(BuildingData data, MapLogic logic, BuildingProtoComponent proto, GameEntity entity, BuildingWarning warning)
	{
		incomeText.text = entity.hasOreConverter ? entity.oreConverter.production.ToString() : proto.production.ToString();
	}
}

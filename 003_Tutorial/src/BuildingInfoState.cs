/// <summary>
/// Shows one building's info. The caller sets entity before entering. Entry finds the building data
/// by id and takes the prototype from the matching proto entities, keeping the last one if there
/// are several. It then sets up the window by type and fills it.
/// </summary>
public class BuildingInfoState : MapDerivedState<BuildingInfoUI>
{
	public GameEntity entity;

	private BuildingData data;

	private BuildingProtoComponent proto;

	protected override void OnEntered()
	{
		base.OnEntered();

		data = fsm.database.buildings.FindById(entity.building.id);
		proto = null;
		foreach (var protoEntity in Contexts.sharedInstance.game.GetEntitiesWithBuildingProto(entity.building.id))
			proto = protoEntity.buildingProto;

		ui.Show();
		ui.window.Init(data.type, Localization.GetBuildingName(data.name));
		ui.window.UpdateBuildingInfo(data, Logic, proto, entity);
	}

	public override void Exit()
	{
		base.Exit();
	}
}

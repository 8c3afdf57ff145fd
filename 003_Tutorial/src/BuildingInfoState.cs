public class BuildingInfoState : MapDerivedState<BuildingInfoUI>
{
	public GameEntity entity;

	private BuildingData data;

	private BuildingProtoComponent proto;

	protected override void OnEntered()
	{
	}

	public override void Exit()
	{
	}
}

/*
 * A tutorial condition met once the game context holds a building whose id contains buildingType.
 * Start attaches an any-building listener to a new entity, and each building event notifies the
 * tutor. End destroys that entity, so End must follow Start.
 */
using System;
using System.Linq;
using Entitas;

namespace Tutorial
{
	[Serializable]
	public class BuildCondition : Condition, IAnyBuildingListener
	{
		public string buildingType;
		
		private GameEntity _listener;
		private IConditionTutor _conditionTutor;

		public override bool Check(Contexts contexts)
		{
			var list = contexts.game.GetEntities(GameMatcher.Building);
			// Substring match on the building's id, so any building whose id contains buildingType
			// counts.
			return list.Any(b => b.building.id.Contains(buildingType));
		}

		public override void Start(Contexts contexts, IConditionTutor tutor)
		{
			_conditionTutor = tutor;
			_listener = contexts.game.CreateEntity();
			_listener.AddAnyBuildingListener(this);
		}

		public override void End(Contexts contexts)
		{
			_listener.Destroy();
		}

		public void OnAnyBuilding(GameEntity entity, string id, BuildingType type)
		{
			_conditionTutor.NotifyChanged();
		}
	}
}

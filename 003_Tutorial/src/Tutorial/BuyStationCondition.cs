using System;
using System.Linq;
using Entitas;

namespace Tutorial
{
	[Serializable]
	public class BuyStationCondition : Condition, IAnyStationListener
	{
		private GameEntity _listener;
		private IConditionTutor _conditionTutor;

		public override bool Check(Contexts contexts)
		{
			var list = contexts.game.GetEntities(GameMatcher.Station);
			// Only a paid station that had a price counts; the free station the game starts with does not.
			return list.Any(b => b.station.isPaid && IsForSale(b.station.id));
		}

		public override void Start(Contexts contexts, IConditionTutor tutor)
		{
			_conditionTutor = tutor;
			_listener = contexts.game.CreateEntity();
			_listener.AddAnyStationListener(this);
		}

		public override void End(Contexts contexts)
		{
			_listener.Destroy();
		}

		/// <summary>
		/// Any station event triggers a recheck, and Check decides.
		/// </summary>
		public void OnAnyStation(GameEntity entity, int id, bool isPaid)
		{
			_conditionTutor.NotifyChanged();
		}

		/// <summary>
		/// A station the player buys: the static database gives it a price.
		/// </summary>
		private static bool IsForSale(int stationId)
		{
			StationData data = FSM.instance != null ? FSM.instance.database.stations.FindStation(stationId) : null;
			return data != null && data.cost > EngNotation.zero;
		}
	}
}

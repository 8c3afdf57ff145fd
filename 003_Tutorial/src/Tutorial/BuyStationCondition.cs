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
			// Only a paid GasStation without an ad lock counts; merely having one is not enough.
			return list.Any(b => b.station.Url.Contains("GasStation") && b.hasPaid && b.hasAdLock == false);
		}

		public override void Start(Contexts contexts, IConditionTutor tutor)
		{
			_conditionTutor = tutor;
			_listener = contexts.game.CreateEntity().AddAnyStationListener(this);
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
	}
}

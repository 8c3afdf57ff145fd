using System;

namespace Tutorial
{
	[Serializable]
	public class EnergySoldInGameCondition : Condition, IAnySellEnergyEventListener
	{
		/// <summary>
		/// Set once and never cleared, so Check stays true after one sale.
		/// </summary>
		private bool _sold;
		private GameEntity _listener;
		private IConditionTutor _tutor;

		public override bool Check(Contexts contexts)
		{
			return _sold;
		}

		public override void Start(Contexts contexts, IConditionTutor tutor)
		{
			_tutor = tutor;
			_listener = contexts.game.CreateEntity();
			_listener.AddAnySellEnergyEventListener(this);
		}

		public override void End(Contexts contexts)
		{
			_listener.Destroy();
		}

		public void OnAnySellEnergyEvent(GameEntity entity, EngNotation value)
		{
			// Zero or negative sales do not count and trigger no recheck.
			if (value <= EngNotation.zero)
				return;
			_sold = true;
			_tutor.NotifyChanged();
		}
	}
}

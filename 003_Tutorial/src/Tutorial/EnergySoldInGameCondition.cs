using System;

namespace Tutorial
{
	[Serializable]
	public class EnergySoldInGameCondition : Condition, IAnySellEnergyEventListener
	{
		/// <summary>
		/// Set by a sale while the condition is listened to, so Check stays true after one sale; Start clears it.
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
			_sold = false;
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

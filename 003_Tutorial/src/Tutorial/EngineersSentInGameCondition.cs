/*
 * A tutorial condition that becomes true after an engineer dispatch is reported while it listens.
 * Start clears the flag and registers a listener entity, the event sets the flag and notifies the
 * tutor, and End destroys the listener.
 */
using System;

namespace Tutorial
{
	[Serializable]
	public class EngineersSentInGameCondition : Condition, IAnyEngineerSentEventListener
	{
		private bool _sent;
		private GameEntity _listener;
		private IConditionTutor _tutor;

		public override bool Check(Contexts contexts)
		{
			return _sent;
		}

		public override void Start(Contexts contexts, IConditionTutor tutor)
		{
			_tutor = tutor;
			// Resetting here keeps a dispatch from an earlier run from carrying over.
			_sent = false;
			_listener = contexts.game.CreateEntity();
			_listener.AddAnyEngineerSentEventListener(this);
		}

		public override void End(Contexts contexts)
		{
			_listener.Destroy();
		}

		public void OnAnyEngineerSentEvent(GameEntity entity, GameEntity obstacle, bool forward)
		{
			// Any dispatch counts, whatever the obstacle or direction; the flag holds until Start
			// clears it.
			_sent = true;
			_tutor.NotifyChanged();
		}
	}
}

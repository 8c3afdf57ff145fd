/*
 * Latches true once, after Start, a ship is turned active by a refill and no ship is left
 * inactive. Start resets the latch and puts an active-state listener on a new game entity.
 * OnAnyActive filters the events, counts the ships still stopped, and notifies the tutor once the
 * latch is set. The next Check detaches the listener and answers true from then on.
 */
using Entitas;
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Tutorial
{
    [Serializable]
    public class RefillShipInGameCondition : Condition, IAnyActiveListener
    {
        private bool _refilled;
        private GameEntity _listener;
        private IConditionTutor _tutor;

        public override bool Check(Contexts contexts)
        {
            if (_refilled)
            {
                if (_listener != null && _listener.hasAnyActiveListener)
                {
                    _listener.RemoveAnyActiveListener(this);
                    _listener = null;
                }

                return true;
            }

            return false;
        }

        public override void Start(Contexts contexts, IConditionTutor tutor)
        {
            _tutor = tutor;

            _refilled = false;

            GameEntity listener = contexts.game.CreateEntity();
            listener.AddAnyActiveListener(this);

            _listener = listener;
        }

        public override void End(Contexts contexts)
        {
            if (_listener == null)
                return;

            _listener.RemoveAnyActiveListener(this);
            _listener = null;
        }

        public void OnAnyActive(GameEntity entity, bool value)
        {
            // Ships going inactive are ignored; only activations can complete this.
            if (!value)
                return;
            if (!IsRefill(entity))
                return;

            // Takes only ships that carry an active component, so a ship without one never counts
            // as stopped.
            List<GameEntity> list = Contexts.sharedInstance.game.GetEntities(GameMatcher.AllOf(GameMatcher.Ship, GameMatcher.Active)).ToList();

            List<GameEntity> inactiveShips = list.Where(e => !e.active.value).ToList();

            // Example: with three ships, refilling one while another is still stopped leaves 1
            // inactive and no latch; refilling the last gives 0, which sets the latch and notifies
            // the tutor.
            if (inactiveShips.Count == 0)
                _refilled = true;
            if (_refilled)
                _tutor?.NotifyChanged();
        }

        /// <summary>A ship that turns active was refilled when a refill event names it; one that starts active, as at load, was not.</summary>
        public static bool IsRefill(GameEntity entity)
        {
            // Matches by reference against the target of each entity that carries a refill event
            // at call time, so the event entity must still exist when the activation is reported.
            return Contexts.sharedInstance.game.GetEntities(GameMatcher.RefillEvent).Any(r => r.refillEvent.target == entity);
        }
    }
}

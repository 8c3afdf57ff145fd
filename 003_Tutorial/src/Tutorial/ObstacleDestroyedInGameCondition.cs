/*
 * Turns true the first time, after Start, that an obstacle entity reports being inactive with no
 * hit points left. Start resets the latch and puts an obstacle listener on a new game entity.
 * OnAnyObstacle sets the latch and notifies the tutor. The next Check detaches the listener and
 * answers true from then on, and End detaches it if Check never did.
 */
using Entitas;
using UnityEngine;
using System;

namespace Tutorial
{
    [Serializable]
    public class ObstacleDestroyedInGameCondition : Condition, IAnyObstacleListener
    {
        private bool _destroyed;
        private GameEntity _listener;
        private IConditionTutor _tutor;

        public override bool Check(Contexts contexts)
        {
            if (_destroyed)
            {
                // The listener is detached only once. Nulling _listener makes a later End return
                // early.
                if (_listener != null && _listener.hasAnyObstacleListener)
                {
                    _listener.RemoveAnyObstacleListener(this);
                    _listener = null;
                }

                return true;
            }

            return false;
        }

        public override void Start(Contexts contexts, IConditionTutor tutor)
        {
            _tutor = tutor;

            _destroyed = false;

            GameEntity listener = contexts.game.CreateEntity();
            listener.AddAnyObstacleListener(this);

            _listener = listener;
        }

        public override void End(Contexts contexts)
        {
            if (_listener == null)
                return;

            _listener.RemoveAnyObstacleListener(this);
            _listener = null;
        }

        public void OnAnyObstacle(GameEntity entity, int hp, bool isActive)
        {
            if (!entity.hasObstacle) return;
            if (isActive) return;
            // An inactive obstacle with hit points left stands on a station not bought yet: it was not destroyed.
            if (hp > 0) return;

            // Example: an event with hp 0 and isActive false reaches here; one with hp 2 and
            // isActive false returns above.
            _destroyed = true;
            _tutor?.NotifyChanged();
        }
    }
}

/*
 * Answers true when the board has no free cell left, or once any obstacle has been reported
 * inactive since Start. Start resets the latch and puts an obstacle listener on a new game entity.
 * OnAnyObstacle sets the latch and asks the tutor to re-evaluate. The next Check detaches the
 * listener and keeps answering true, and End detaches it if Check never did.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Entitas;

namespace Tutorial
{
    [Serializable]
    public class NotEnoughSpaceCondition : Condition, IAnyObstacleListener
    {
        private bool _destroyed;
        private GameEntity _listener;
        private IConditionTutor _tutor;

        public override bool Check(Contexts contexts)
        {
            bool status = false;

            if (_destroyed)
            {
                // The listener is detached only once. After this _listener is null, so End returns
                // at once.
                if (_listener != null && _listener.hasAnyObstacleListener)
                {
                    _listener.RemoveAnyObstacleListener(this);
                    _listener = null;
                }

                return true;
            }

            List<GameEntity> cells = contexts.game.GetEntities(GameMatcher.Cell).ToList();

            // With no cell entities at all, status stays false even if obstacles exist.
            if (cells.Count > 0)
            {
                List<GameEntity> list = contexts.game.GetEntities(GameMatcher.Obstacle).ToList();

                List<GameEntity> activeObstacles = list.Where(ge => ge.obstacle.isActive).ToList();

                // Free space is cells minus active obstacles: 6 cells and 6 active obstacles give
                // 0, which is below 1, so true; 6 cells and 4 give 2, so false.
                int count = cells.Count - activeObstacles.Count;

                if (count < 1)
                    status = true;
            }
            
            return status;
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
            if (entity.hasObstacle == false) return;

            // Hit points are not checked, so any obstacle turning inactive sets the latch.
            if (isActive) return;

            _destroyed = true;
            _tutor?.NotifyChanged();
        }
    }
}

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
                if (_listener != null && _listener.isObstacleListener)
                {
                    _listener.RemoveObstacleListener(this);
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
            listener.AddObstacleListener(this);

            _listener = listener;
        }

        public override void End(Contexts contexts)
        {
            if (_listener == null)
                return;

            _listener.RemoveObstacleListener(this);
            _listener = null;
        }

        public void OnAnyObstacle(GameEntity entity, int hp, bool isActive)
        {
            if (!entity.resource.isForest) return;
            if (isActive) return;

            _destroyed = true;
        }
    }
}

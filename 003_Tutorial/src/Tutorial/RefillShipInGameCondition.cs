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

            List<GameEntity> list = contexts.game.GetEntities(GameMatcher.AllOf(GameMatcher.Ship, GameMatcher.Active)).ToList();

            List<GameEntity> rndEntity = list.Where(e => !e.active.value).ToList();

            if (rndEntity.Count == 0)
                return true;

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
            if (!value)
                return;

            List<GameEntity> list = Contexts.sharedInstance.game.GetEntities(GameMatcher.AllOf(GameMatcher.Ship, GameMatcher.Active)).ToList();

            List<GameEntity> rndEntity = list.Where(e => !e.active.value).ToList();

            if (rndEntity.Count == 0)
                _refilled = true;
            if (_refilled)
                _tutor?.NotifyChanged();
        }
    }
}

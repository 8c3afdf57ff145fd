/*
 * Answers true when the one economic entity with a player inventory has a forest-tool count other
 * than zero. Start puts an inventory listener on a new economic entity. Each inventory change
 * reruns Check, whose result is unused, and then notifies the tutor, which can re-evaluate. End
 * detaches the listener.
 */
using Entitas;
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Tutorial
{
    [Serializable]
    public class PlayerHasToolsCondition : Condition, IAnyPlayerInventoryListener
    {
        protected EconomicEntity _listener;
        protected IConditionTutor ConditionTutor;

        public override bool Check(Contexts contexts)
        {
            // SingleOrDefault throws if more than one economic entity has a player inventory. With
            // none, the check fails.
            EconomicEntity entity = contexts.economic.GetEntities().SingleOrDefault(e => e.hasPlayerInventory);

            if (entity == null)
                return false;

            if (entity.playerInventory.forestTools == 0)
                return false;

            return true;
        }

        public override void Start(Contexts contexts, IConditionTutor tutor)
        {
            ConditionTutor = tutor;

            _listener = contexts.economic.CreateEntity();
            _listener.AddAnyPlayerInventoryListener(this);
        }

        public override void End(Contexts contexts)
        {
            if (_listener == null)
                return;

            _listener.RemoveAnyPlayerInventoryListener(this);
            _listener = null;
        }

        public void OnAnyPlayerInventory(EconomicEntity entity, int forestTools, List<SkinType> boughtSkins, bool allObstaclesRemoved)
        {
            Check(Contexts.sharedInstance);
            // The tutor is notified on every inventory change, whatever the tool count.
            ConditionTutor?.NotifyChanged();
        }
    }
}

using Entitas;
using UnityEngine;
using System;

namespace Tutorial
{
    [Serializable]
    public abstract class PlayerHasResourceCondition : Condition, IAnyMoneyListener, IAnyEnergyListener, IAnyScienceListener
    {
        protected EconomicEntity _listener;
        protected IConditionTutor ConditionTutor;

        public override bool Check(Contexts contexts)
        {
            EngNotation resource = GetMoney();

            if (resource == null)
                return true;

            EngNotation playerResources = GetPlayerResources(contexts);

            if (playerResources == null)
                return false;

            if (!playerResources.IsAdequate(resource))
                return false;

            ConditionTutor.Perform(contexts);

            return true;
        }

        private EngNotation GetPlayerResources(Contexts contexts)
        {
            for (int i = 0; i < contexts.economic.GetEntities().Length; i++)
            {
                if (contexts.economic.GetEntities()[i].isInGamePlayer)
                {
                    switch (GetCurrency())
                    {
                        case Currency.Money:
                            return contexts.economic.GetEntities()[i].money.value;

                        case Currency.Energy:
                            return contexts.economic.GetEntities()[i].energy.value;

                        case Currency.Science:
                            return contexts.economic.GetEntities()[i].science.value;
                    }
                    return null;
                }
            }
            return null;
        }

        public override void Start(Contexts contexts, IConditionTutor tutor)
        {
            ConditionTutor = tutor;

            _listener = contexts.economic.CreateEntity();
            _listener.AddMoneyListener(this);
            _listener.AddEnergyListener(this);
            _listener.AddScienceListener(this);
        }

        public override void End(Contexts contexts)
        {
            if (_listener == null)
                return;

            if (_listener.isMoneyListener)
                _listener.RemoveMoneyListener(this);

            if (_listener.isEnergyListener)
                _listener.RemoveEnergyListener(this);

            _listener.RemoveScienceListener(this);
            _listener = null;
        }

        public void OnAnyMoney(EconomicEntity entity, EngNotation value, EngNotation maxValue)
        {
            if (GetCurrency() != Currency.Money)
                return;
            Check(Contexts.sharedInstance);
        }

        public void OnAnyEnergy(EconomicEntity entity, EngNotation value, bool overflow)
        {
            if (GetCurrency() != Currency.Energy)
                return;
            Check(Contexts.sharedInstance);
        }

        public void OnAnyScience(EconomicEntity entity, EngNotation value)
        {
            if (GetCurrency() != Currency.Science)
                return;
            Check(Contexts.sharedInstance);
        }

        public abstract EngNotation GetMoney();
        public abstract Currency GetCurrency();
    }
}

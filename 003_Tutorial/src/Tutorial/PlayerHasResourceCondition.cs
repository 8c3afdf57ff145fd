/*
 * Checks whether the player holds an amount of one currency, where a subclass supplies the amount
 * (GetMoney) and the currency (GetCurrency). Start puts money, energy and science listeners on a
 * new economic entity. Each callback ignores the currencies other than the subclass's and reruns
 * Check against the shared contexts. Check reads the value from the first economic entity that
 * holds that currency, and calls the tutor's Perform when the value reaches the amount.
 */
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

            // A zero requirement counts as met without calling Perform.
            if (resource.isZero())
                return true;

            EngNotation playerResources = GetPlayerResources(contexts);

            if (playerResources.isZero())
                return false;

            // Example: needing 100 and holding 150 passes and calls Perform; holding 80 fails.
            if (!(playerResources >= resource))
                return false;

            // Perform runs on every passing Check with a nonzero amount, including each matching
            // currency event, so it can run many times while the player stays above the amount.
            ConditionTutor.Perform(contexts);

            return true;
        }

        private EngNotation GetPlayerResources(Contexts contexts)
        {
            // Scans the economic entities in order, and the first that holds the component for the
            // chosen currency supplies the value. If none holds it, the result is default.
            for (int i = 0; i < contexts.economic.GetEntities().Length; i++)
            {
                if (HoldsCurrency(contexts.economic.GetEntities()[i]))
                {
                    switch (GetCurrency())
                    {
                        case Currency.Money:
                            return contexts.economic.GetEntities()[i].money.value;

                        case Currency.Energy:
                            return contexts.economic.GetEntities()[i].energy.value;

                        case Currency.Research:
                            return contexts.economic.GetEntities()[i].science.value;
                    }
                    // A currency outside these three cases yields default.
                    return default;
                }
            }
            return default;
        }

        /// <summary>
        /// The player's entity that holds the resource of this condition's currency.
        /// </summary>
        private bool HoldsCurrency(EconomicEntity entity)
        {
            switch (GetCurrency())
            {
                case Currency.Money:
                    return entity.hasMoney;

                case Currency.Energy:
                    return entity.hasEnergy;

                case Currency.Research:
                    return entity.hasScience;
            }
            return false;
        }

        public override void Start(Contexts contexts, IConditionTutor tutor)
        {
            ConditionTutor = tutor;

            _listener = contexts.economic.CreateEntity();
            _listener.AddAnyMoneyListener(this);
            _listener.AddAnyEnergyListener(this);
            _listener.AddAnyScienceListener(this);
        }

        public override void End(Contexts contexts)
        {
            if (_listener == null)
                return;

            if (_listener.hasAnyMoneyListener)
                _listener.RemoveAnyMoneyListener(this);

            if (_listener.hasAnyEnergyListener)
                _listener.RemoveAnyEnergyListener(this);

            _listener.RemoveAnyScienceListener(this);
            _listener = null;
        }

        public void OnAnyMoney(EconomicEntity entity, EngNotation value, EngNotation maxValue)
        {
            if (GetCurrency() != Currency.Money)
                return;
            // The result of Check is discarded: its only effect from here is the Perform call
            // inside it.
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
            if (GetCurrency() != Currency.Research)
                return;
            Check(Contexts.sharedInstance);
        }

        public abstract EngNotation GetMoney();
        public abstract Currency GetCurrency();
    }
}

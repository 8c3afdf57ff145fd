/*
 * Feeds the base resource check with the cost and currency of the research named by type, looked
 * up in the FSM database on every call. With no FSM instance or no matching research, the cost
 * stays default and the currency falls back to Money.
 */
using Entitas;
using UnityEngine;
using System;

namespace Tutorial
{
    [Serializable]
    public class ResearchCostCondition : PlayerHasResourceCondition
    {
        public string type;

        public override EngNotation GetMoney()
        {
            EngNotation notation = default;
            ResearchData research = FindResearch();
            if (research != null)
                notation = research.cost;

            return notation;
        }

        public override Currency GetCurrency()
        {
            ResearchData research = FindResearch();
            if (research != null)
                return research.currency;
            return Currency.Money;
        }

        /// <summary>
        /// The research of this type in the static database.
        /// </summary>
        private ResearchData FindResearch()
        {
            // GetMoney and GetCurrency each repeat this lookup, and the base Check calls
            // GetCurrency once per economic entity it tests.
            return FSM.instance != null ? FSM.instance.database.researches.GetResearch(type) : null;
        }
    }
}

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
            EngNotation notation = null;

            return notation;
        }

        public override Currency GetCurrency()
        {
            return Currency.Money;
        }
    }
}

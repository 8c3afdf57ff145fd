using System;

namespace Tutorial
{
	[Serializable]
	public class BuildingCostCondition : PlayerHasResourceCondition
	{
		public string type;
		
		/// <summary>
		/// Price and currency both come from the factory entry for type.
		/// </summary>
		public override EngNotation GetMoney()
		{
			return Building.Factory.Get(type).Price.GetPrice();
		}

		public override Currency GetCurrency()
		{
			return Building.Factory.Get(type).Price.Currency;
		}
	}
}

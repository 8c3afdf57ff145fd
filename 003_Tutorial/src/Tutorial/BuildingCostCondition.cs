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
			BuildingData data = FindBuilding();
			return data != null ? data.cost : default;
		}

		public override Currency GetCurrency()
		{
			return Currency.Money;
		}

		/// <summary>
		/// The building of this type in the static database; buildings are paid in money.
		/// </summary>
		private BuildingData FindBuilding()
		{
			return FSM.instance != null ? FSM.instance.database.buildings.FindById(type) : null;
		}
	}
}

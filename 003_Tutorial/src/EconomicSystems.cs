/// <summary>
/// Bundles five economic systems into one Feature, added in order from lifetime to balance; all but
/// the balance system also receive services.
/// </summary>
public class EconomicSystems : Feature
{
	public EconomicSystems(Contexts contexts, Services services, StaticDatabase db) : base("Economic Systems")
	{
		this.Add(new LifetimeSystem(contexts, services, db));
		this.Add(new EngineersSystem(contexts, services));
		this.Add(new RefillerSystem(contexts, services, db));
		this.Add(new CalculateIncomeSystem(contexts, services, db));
		this.Add(new CalculateBalanceSystem(contexts));
	}
}

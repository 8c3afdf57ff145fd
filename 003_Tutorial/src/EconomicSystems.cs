public class EconomicSystems : Feature
{
	public EconomicSystems(Contexts contexts, Services services, StaticDatabase db) : base("Economic Systems")
	{
		this.Add(new SetAutosellSystem(contexts.base_, contexts.ts, contexts.meta));
		this.Add(new SetAutobuySystem(contexts.base_, contexts.ts, contexts.meta));
		this.Add(new SetAutominerSystem(contexts.base_, contexts.ts));
		this.Add(new MegastonkLaunchSystem(contexts.base_, contexts.meta, contexts.input, db));
	}
}

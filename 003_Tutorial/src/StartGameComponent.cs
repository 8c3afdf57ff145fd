/*
 * Economic-context component, not unique, holding money, research and energy profits and a long
 * time value.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Economic, Event]
public sealed class StartGameComponent : IComponent
{		
  public EngNotation moneyProfit;
  public EngNotation researchProfit;
  public EngNotation energyProfit;
  public long time;
}

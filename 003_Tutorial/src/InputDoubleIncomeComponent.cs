/*
 * Input-context component carrying a money amount and a science amount, both in EngNotation.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Input]
public sealed class InputDoubleIncomeComponent : IComponent
{		
  public EngNotation money;
  public EngNotation science;
}

/*
 * Input-context component carrying money and science amounts in EngNotation, shaped like the
 * double-income input.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Input]
public sealed class InputSubsidyComponent : IComponent
{		
  public EngNotation money;
  public EngNotation science;
}

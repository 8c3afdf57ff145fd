/*
 * Input-context request carrying the ResearchData to buy.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Input]
public sealed class InputBuyResearchComponent : IComponent
{
    public ResearchData data;
}

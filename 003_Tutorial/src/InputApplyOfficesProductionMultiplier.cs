/*
 * Input-context request carrying an offices production multiplier and an integer expiresAt.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Input]
public sealed class InputApplyOfficesProductionMultiplier : IComponent
{
    public float value;
    public int expiresAt;
}

/*
 * Input-context component that names, by CheatType, which cheat was triggered.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Input]
public sealed class InputCheatComponent : IComponent
{
    public CheatType id;
}

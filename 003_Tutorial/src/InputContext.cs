/*
 * An Entitas context of input entities, sized to TotalComponents, with creation indices counted
 * from 0, SafeAERC reference counting, and the lookup's names and types.
 */
using Entitas;

public sealed class InputContext : Entitas.Context<InputEntity> {

    public InputContext() : base(
            InputComponentsLookup.TotalComponents,
            0,
            new Entitas.ContextInfo(
                "Input",
                InputComponentsLookup.componentNames,
                InputComponentsLookup.componentTypes
            ),
            (entity) => new Entitas.SafeAERC(entity),
            () => new InputEntity()
        ) {
    }
}

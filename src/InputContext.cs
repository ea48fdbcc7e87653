/// <summary>
/// Input context holding InputEntity objects, sized by InputComponentsLookup.TotalComponents, with
/// creation indices starting at 0 and SafeAERC reference counting.
/// </summary>
public sealed class InputContext : Entitas.Context<InputEntity> {

    public InputContext()
        : base(
            InputComponentsLookup.TotalComponents,
            0,
            new Entitas.ContextInfo(
                "Input",
                InputComponentsLookup.componentNames,
                InputComponentsLookup.componentTypes
            ),
            (entity) => new Entitas.SafeAERC(entity)
        ) {
    }
}

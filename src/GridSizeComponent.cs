/*
 * Game component storing grid dimensions as one IntVector2 value.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game]
public class GridSizeComponent : IComponent {

    public IntVector2 value;
}

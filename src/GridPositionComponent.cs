/*
 * IntVector2 grid position, shared by the Game and Config contexts.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game, Config]
public class GridPositionComponent : IComponent {

    public IntVector2 value;
}

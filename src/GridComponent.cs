/*
 * Game component holding a two-dimensional GameEntity array as its grid.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game]
public class GridComponent : IComponent {

    public GameEntity[,] array;
}

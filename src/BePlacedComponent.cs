/*
 * Game component holding a 2D tile array, with can-prefixed generated names.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game, UniquePrefix("can")]
public class BePlacedComponent : IComponent {

    public GameEntity[,] tiles;
}

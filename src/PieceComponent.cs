/*
 * Game component storing the string id of a piece.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game]
public class PieceComponent : IComponent {

    public string pieceId;
}

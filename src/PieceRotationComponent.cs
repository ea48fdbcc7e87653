/*
 * Game component storing a piece rotation as an integer.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game]
public class PieceRotationComponent : IComponent {

    public int value;
}

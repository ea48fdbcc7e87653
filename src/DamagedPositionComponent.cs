/*
 * Game component storing one IntVector2 under the DamagedPosition name.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game]
public class DamagedPositionComponent : IComponent {

    public IntVector2 value;
}

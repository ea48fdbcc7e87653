/*
 * Player component holding a double time value.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Player]
public class TimeComponent : IComponent {

    public double value;
}

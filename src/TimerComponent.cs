/*
 * Player component holding a double timer value.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Player]
public class TimerComponent : IComponent {

    public double value;
}

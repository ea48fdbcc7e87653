/*
 * Unique Game float component raising a context-wide event when added.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game, Unique, Event(false)]
public class ExecuteTimerComponent : IComponent {

    public float value;
}

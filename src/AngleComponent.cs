/*
 * Game-context rotation vector, with an added-event listener at priority 1.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game, Event(true, EventType.Added, 1)]
public class AngleComponent : IComponent {

    public UnityEngine.Vector3 value;
}

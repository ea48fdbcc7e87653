/*
 * Game Vector3 position with an entity-bound added event at priority 1.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game, Event(true, EventType.Added, 1)]
public class PositionComponent : IComponent {

    public UnityEngine.Vector3 value;
}

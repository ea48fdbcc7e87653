/*
 * Game Vector3 scale with an entity-bound added event at priority 1.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game, Event(true, EventType.Added, 1)]
public class ScaleComponent : IComponent {

    public UnityEngine.Vector3 value;
}

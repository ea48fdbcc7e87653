/*
 * Game string key with an entity-bound added event at priority 1.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game, Event(true, EventType.Added, 1)]
public class MecanimComponent : IComponent {

    public string key;
}

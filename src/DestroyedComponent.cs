/*
 * Game flag raising an entity-bound added event at priority 2.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game, Event(true, EventType.Added, 2)]
public class DestroyedComponent : IComponent {
}

/*
 * Game flag with a can-prefixed name, raising entity events on add and removal.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game, UniquePrefix("can"), Event(true), Event(true, EventType.Removed)]
public class CollideComponent : IComponent {
}

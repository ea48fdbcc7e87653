/*
 * Game component referencing a parent grid entity, with added and removed events.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game, Event(true), Event(true, EventType.Removed)]
public class ParentGridComponent : IComponent {

    public GameEntity value;
}

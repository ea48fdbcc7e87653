/*
 * Unique flag in Game and Player contexts, with added and removed events.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game, Player, Unique, Event(true), Event(true, EventType.Removed)]
public class SelectedComponent : IComponent {
}

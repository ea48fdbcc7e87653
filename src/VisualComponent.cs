/*
 * Visual path string in Game and Config, with an entity-bound added event at priority 1.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game, Config, Event(true, EventType.Added, 1)]
public class VisualComponent : IComponent {

    public string path;
}

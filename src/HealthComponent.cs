/*
 * Integer health in Game and Config contexts, with an entity-bound added event.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game, Config, Event(true)]
public class HealthComponent : IComponent {

    public int value;
}

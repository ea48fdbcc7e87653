/*
 * Long score value in Game and Player contexts, raising a context-wide event.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game, Player, Event(false)]
public class ScoreComponent : IComponent {

    public long value;
}

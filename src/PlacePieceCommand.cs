/*
 * Unique Game command holding one GameEntity, with a context-wide added event.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game, Unique, Event(false)]
public class PlacePieceCommand : IComponent {

    public GameEntity value;
}

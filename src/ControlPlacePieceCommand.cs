/*
 * Unique Game command holding a GameEntity, raising a context-wide event when added.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game, Unique, Event(false)]
public class ControlPlacePieceCommand : IComponent {

    public GameEntity value;
}

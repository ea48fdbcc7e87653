/*
 * Unique Game command carrying a list of entities, with a context-wide event.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;

[Game, Unique, Event(false)]
public class PlaceBlocksCommand : IComponent {

    public List<GameEntity> list;
}

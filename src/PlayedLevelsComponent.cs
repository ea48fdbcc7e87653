/*
 * Unique Player map from string keys to ints, with a context-wide event.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;

[Player, Unique, Event(false)]
public class PlayedLevelsComponent : IComponent {

    public Dictionary<string, int> dict;
}

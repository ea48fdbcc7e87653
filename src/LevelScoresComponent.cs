/*
 * Unique Player map from string keys to long scores, with a context-wide event.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;

[Player, Unique, Event(false)]
public class LevelScoresComponent : IComponent {

    public Dictionary<string, long> values;
}

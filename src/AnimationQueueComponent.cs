/*
 * Unique animation-context map from string keys to animation-entity queues.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;

[Animation]
[Unique]
public class AnimationQueueComponent : IComponent {

    public Dictionary<string, Queue<AnimationEntity>> queues;
}

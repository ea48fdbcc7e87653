/*
 * Animation record linking a game entity to duration, currDuration, destroy-on-complete, callback
 * and branch.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System;

[Animation]
public class AnimationComponent : IComponent {

    public GameEntity entity;
    public float duration;
    public float currDuration;
    public bool destroyOnComplete;
    public System.Action onComplete;
    public string branch;
}

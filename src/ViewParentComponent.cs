/*
 * Game GameObject parent reference, with added and removed entity events.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game, Event(true), Event(true, EventType.Removed)]
public class ViewParentComponent : IComponent {

    public UnityEngine.GameObject value;
}

/*
 * Unique Game string value raising a context-wide event when added.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game, Unique, Event(false)]
public class VideoTutorialComponent : IComponent {

    public string value;
}

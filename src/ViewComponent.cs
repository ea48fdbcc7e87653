/*
 * Game component holding the entity's ViewController reference.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game]
public class ViewComponent : IComponent {

    public ViewController controller;
}

/*
 * Config component giving a collide switch and a 2D collider size.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using UnityEngine;

[Config]
public class ColliderConfigComponent : IComponent {

    public bool canCollide;
    public Vector2 size;
}

/*
 * Config component with tile size, origin and spacing for the grid.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using UnityEngine;

[Config]
public class GridConfigComponent : IComponent {

    public Vector2 tileSize;
    public Vector2 origin;
    public float spacing;
}

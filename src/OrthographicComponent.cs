/*
 * Game component with orthographic size, zoom and multiplier floats.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game]
public class OrthographicComponent : IComponent {

    public float size;
    public float zoom;
    public float multiplier;
}

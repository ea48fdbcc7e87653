/*
 * Game component pairing a 2D target position with a speed value.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game]
public class CameraTargetComponent : IComponent {

    public UnityEngine.Vector2 position;
    public float speed;
}

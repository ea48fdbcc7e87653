/*
 * Unique Game component holding a Unity Transform reference for the camera.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Game, Unique]
public class CameraComponent : IComponent {

    public UnityEngine.Transform transform;
}

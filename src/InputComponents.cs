/*
 * Four Input-context components: down, drag and up each carry a Vector3 value, while pinch carries
 * a single float delta.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Input]
public class InputDownComponent : IComponent {

    public UnityEngine.Vector3 value;
}

[Input]
public class InputDragComponent : IComponent {

    public UnityEngine.Vector3 value;
}

[Input]
public class InputPinchComponent : IComponent {

    public float delta;
}

[Input]
public class InputUpComponent : IComponent {

    public UnityEngine.Vector3 value;
}

public sealed class AngleListenerComponent : Entitas.IComponent {
    public System.Collections.Generic.List<IAngleListener> value;
}

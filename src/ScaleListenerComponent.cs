/// <summary>
/// Component that holds the list of scale listeners stored on an entity.
/// </summary>
public sealed class ScaleListenerComponent : Entitas.IComponent {
    public System.Collections.Generic.List<IScaleListener> value;
}

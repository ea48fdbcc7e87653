/// <summary>
/// Component holding the list of IConfigVisualListener objects registered on an entity.
/// </summary>
public sealed class ConfigVisualListenerComponent : Entitas.IComponent {
    public System.Collections.Generic.List<IConfigVisualListener> value;
}

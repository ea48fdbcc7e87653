/// <summary>
/// Component holding the list of IConfigHealthListener objects registered on an entity.
/// </summary>
public sealed class ConfigHealthListenerComponent : Entitas.IComponent {
    public System.Collections.Generic.List<IConfigHealthListener> value;
}

/// <summary>
/// Component holding the list of IDestroyedListener objects registered on an entity.
/// </summary>
public sealed class DestroyedListenerComponent : Entitas.IComponent {
    public System.Collections.Generic.List<IDestroyedListener> value;
}

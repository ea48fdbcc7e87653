/// <summary>
/// Entitas component holding the ICollideRemovedListener objects registered on an entity.
/// </summary>
public sealed class CollideRemovedListenerComponent : Entitas.IComponent {
    public System.Collections.Generic.List<ICollideRemovedListener> value;
}

/// <summary>
/// Entitas component holding the ICollideListener objects registered on an entity.
/// </summary>
public sealed class CollideListenerComponent : Entitas.IComponent {
    public System.Collections.Generic.List<ICollideListener> value;
}

/// <summary>
/// Entitas component holding the IButtonTextListener objects registered on an entity.
/// </summary>
public sealed class ButtonTextListenerComponent : Entitas.IComponent {
    public System.Collections.Generic.List<IButtonTextListener> value;
}

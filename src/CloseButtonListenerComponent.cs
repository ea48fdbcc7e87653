/// <summary>
/// Entitas component holding the ICloseButtonListener objects registered on an entity.
/// </summary>
public sealed class CloseButtonListenerComponent : Entitas.IComponent {
    public System.Collections.Generic.List<ICloseButtonListener> value;
}

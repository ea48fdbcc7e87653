/// <summary>
/// Entitas component holding the IButtonActionListener objects registered on an entity.
/// </summary>
public sealed class ButtonActionListenerComponent : Entitas.IComponent {
    public System.Collections.Generic.List<IButtonActionListener> value;
}

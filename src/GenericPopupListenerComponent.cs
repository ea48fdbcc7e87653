/// <summary>
/// Holds a list of IGenericPopupListener instances for one entity.
/// </summary>
public sealed class GenericPopupListenerComponent : Entitas.IComponent {
    public System.Collections.Generic.List<IGenericPopupListener> value;
}

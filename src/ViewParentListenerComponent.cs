/// <summary>
/// Component that holds the list of view parent listeners stored on an entity.
/// </summary>
public sealed class ViewParentListenerComponent : Entitas.IComponent {
    public System.Collections.Generic.List<IViewParentListener> value;
}

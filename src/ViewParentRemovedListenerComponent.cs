/// <summary>
/// Component that holds the list of view-parent-removed listeners stored on an entity.
/// </summary>
public sealed class ViewParentRemovedListenerComponent : Entitas.IComponent {
    public System.Collections.Generic.List<IViewParentRemovedListener> value;
}

/// <summary>
/// Component that holds the list of parent-grid-removed listeners stored on an entity.
/// </summary>
public sealed class ParentGridRemovedListenerComponent : Entitas.IComponent {
    public System.Collections.Generic.List<IParentGridRemovedListener> value;
}

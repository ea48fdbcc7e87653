/// <summary>
/// Component that holds the list of parent grid listeners stored on an entity.
/// </summary>
public sealed class ParentGridListenerComponent : Entitas.IComponent {
    public System.Collections.Generic.List<IParentGridListener> value;
}

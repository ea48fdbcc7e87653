/// <summary>
/// Component that holds the list of removed-from-grid listeners stored on an entity.
/// </summary>
public sealed class RemovedFromGridListenerComponent : Entitas.IComponent {
    public System.Collections.Generic.List<IRemovedFromGridListener> value;
}

/// <summary>
/// Component that holds the list of info image listeners stored on an entity.
/// </summary>
public sealed class InfoImageListenerComponent : Entitas.IComponent {
    public System.Collections.Generic.List<IInfoImageListener> value;
}

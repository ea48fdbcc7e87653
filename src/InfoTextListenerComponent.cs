/// <summary>
/// Component that holds the list of info text listeners stored on an entity.
/// </summary>
public sealed class InfoTextListenerComponent : Entitas.IComponent {
    public System.Collections.Generic.List<IInfoTextListener> value;
}

/// <summary>
/// Component that holds the list of title text listeners stored on an entity.
/// </summary>
public sealed class TitleTextListenerComponent : Entitas.IComponent {
    public System.Collections.Generic.List<ITitleTextListener> value;
}

/// <summary>
/// Holds a list of IGameHealthListener instances, so one entity can have several.
/// </summary>
public sealed class GameHealthListenerComponent : Entitas.IComponent {
    public System.Collections.Generic.List<IGameHealthListener> value;
}

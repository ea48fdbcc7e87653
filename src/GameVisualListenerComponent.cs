/// <summary>
/// Holds a list of IGameVisualListener instances for one entity.
/// </summary>
public sealed class GameVisualListenerComponent : Entitas.IComponent {
    public System.Collections.Generic.List<IGameVisualListener> value;
}

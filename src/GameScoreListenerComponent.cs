/// <summary>
/// Holds the IGameScoreListener list read by GameScoreEventSystem for score callbacks.
/// </summary>
public sealed class GameScoreListenerComponent : Entitas.IComponent {
    public System.Collections.Generic.List<IGameScoreListener> value;
}

/// <summary>
/// Component that holds the list of level scores listeners stored on an entity.
/// </summary>
public sealed class LevelScoresListenerComponent : Entitas.IComponent {
    public System.Collections.Generic.List<ILevelScoresListener> value;
}

/// <summary>
/// Component that holds the list of played levels listeners stored on an entity.
/// </summary>
public sealed class PlayedLevelsListenerComponent : Entitas.IComponent {
    public System.Collections.Generic.List<IPlayedLevelsListener> value;
}

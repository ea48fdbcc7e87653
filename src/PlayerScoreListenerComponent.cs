/// <summary>
/// Component that holds the list of player score listeners stored on an entity.
/// </summary>
public sealed class PlayerScoreListenerComponent : Entitas.IComponent {
    public System.Collections.Generic.List<IPlayerScoreListener> value;
}

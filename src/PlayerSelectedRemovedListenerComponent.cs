/// <summary>
/// Component that holds the list of player-selected-removed listeners stored on an entity.
/// </summary>
public sealed class PlayerSelectedRemovedListenerComponent : Entitas.IComponent {
    public System.Collections.Generic.List<IPlayerSelectedRemovedListener> value;
}

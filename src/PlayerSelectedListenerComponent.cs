/// <summary>
/// Component that holds the list of player selected listeners stored on an entity.
/// </summary>
public sealed class PlayerSelectedListenerComponent : Entitas.IComponent {
    public System.Collections.Generic.List<IPlayerSelectedListener> value;
}

/// <summary>
/// Component that holds the list of place-piece command listeners stored on an entity.
/// </summary>
public sealed class PlacePieceCommandListenerComponent : Entitas.IComponent {
    public System.Collections.Generic.List<IPlacePieceCommandListener> value;
}

/// <summary>
/// Component that holds the list of place-blocks command listeners stored on an entity.
/// </summary>
public sealed class PlaceBlocksCommandListenerComponent : Entitas.IComponent {
    public System.Collections.Generic.List<IPlaceBlocksCommandListener> value;
}

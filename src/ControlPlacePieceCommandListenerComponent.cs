/// <summary>
/// Component holding the list of IControlPlacePieceCommandListener objects on an entity.
/// </summary>
public sealed class ControlPlacePieceCommandListenerComponent : Entitas.IComponent {
    public System.Collections.Generic.List<IControlPlacePieceCommandListener> value;
}

/// <summary>
/// Component holding the list of ICreateNewPiecesCommandListener objects on an entity.
/// </summary>
public sealed class CreateNewPiecesCommandListenerComponent : Entitas.IComponent {
    public System.Collections.Generic.List<ICreateNewPiecesCommandListener> value;
}

/// <summary>
/// Entitas component holding the ICheckBoardCommandListener objects registered on an entity.
/// </summary>
public sealed class CheckBoardCommandListenerComponent : Entitas.IComponent {
    public System.Collections.Generic.List<ICheckBoardCommandListener> value;
}

/// <summary>
/// Component holding the list of IExecuteListener objects registered on an entity.
/// </summary>
public sealed class ExecuteListenerComponent : Entitas.IComponent {
    public System.Collections.Generic.List<IExecuteListener> value;
}

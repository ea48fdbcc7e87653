/// <summary>
/// Component holding the list of IExecuteTimerListener objects registered on an entity.
/// </summary>
public sealed class ExecuteTimerListenerComponent : Entitas.IComponent {
    public System.Collections.Generic.List<IExecuteTimerListener> value;
}

/// <summary>
/// Holds the IGameSelectedRemovedListener list invoked when the Selected flag is removed.
/// </summary>
public sealed class GameSelectedRemovedListenerComponent : Entitas.IComponent {
    public System.Collections.Generic.List<IGameSelectedRemovedListener> value;
}

/// <summary>
/// Holds the IGameSelectedListener list invoked when the Selected flag is added.
/// </summary>
public sealed class GameSelectedListenerComponent : Entitas.IComponent {
    public System.Collections.Generic.List<IGameSelectedListener> value;
}

/// <summary>
/// Component that holds the list of position listeners stored on an entity.
/// </summary>
public sealed class PositionListenerComponent : Entitas.IComponent {
    public System.Collections.Generic.List<IPositionListener> value;
}

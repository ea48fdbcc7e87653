/// <summary>
/// Component that holds the list of Mecanim listeners stored on an entity.
/// </summary>
public sealed class MecanimListenerComponent : Entitas.IComponent {
    public System.Collections.Generic.List<IMecanimListener> value;
}

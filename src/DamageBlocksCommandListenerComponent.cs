/// <summary>
/// Component holding the list of IDamageBlocksCommandListener objects on an entity.
/// </summary>
public sealed class DamageBlocksCommandListenerComponent : Entitas.IComponent {
    public System.Collections.Generic.List<IDamageBlocksCommandListener> value;
}

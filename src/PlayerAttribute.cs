/// <summary>
/// Tags component classes for the Player context in Entitas code generation.
/// </summary>
public sealed class PlayerAttribute : Entitas.CodeGeneration.Attributes.ContextAttribute {
    public PlayerAttribute() : base("Player") {
    }
}

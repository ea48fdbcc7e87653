/// <summary>
/// Context attribute carrying the name "Game", the same name GameContext registers.
/// </summary>
public sealed class GameAttribute : Entitas.CodeGeneration.Attributes.ContextAttribute
{
    public GameAttribute() : base("Game") {}
}

/// <summary>
/// Context attribute carrying the name "Input", the same name InputContext registers.
/// </summary>
public sealed class InputAttribute : Entitas.CodeGeneration.Attributes.ContextAttribute
{
    public InputAttribute() : base("Input") {}
}

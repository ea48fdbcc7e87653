/*
 * Marks component classes as belonging to the context named "Ui".
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

public sealed class UiAttribute : ContextAttribute
{
    public UiAttribute() : base("Ui")
    {
    }
}

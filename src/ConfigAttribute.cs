/// <summary>
/// Entitas attribute that assigns a component to the context named Config.
/// </summary>
public sealed class ConfigAttribute : Entitas.CodeGeneration.Attributes.ContextAttribute
{
    public ConfigAttribute() : base("Config") {}
}

/// <summary>
/// Component that holds the list of theme listeners stored on an entity.
/// </summary>
public sealed class ThemeListenerComponent : Entitas.IComponent {
    public System.Collections.Generic.List<IThemeListener> value;
}

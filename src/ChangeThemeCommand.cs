/*
 * Player-context command component carrying the id of a theme.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Player]
public class ChangeThemeCommand : IComponent {

    public string themeId;
}

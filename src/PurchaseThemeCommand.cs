/*
 * Player-context command carrying a theme id string to purchase.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Player]
public class PurchaseThemeCommand : IComponent {

    public string themeId;
}

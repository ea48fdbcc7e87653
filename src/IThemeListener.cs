/*
 * Receives the player entity, its current theme and its purchased themes.
 */
using System.Collections.Generic;

public interface IThemeListener
{
    void OnTheme(PlayerEntity entity, string current, List<string> purchasedThemes);
}

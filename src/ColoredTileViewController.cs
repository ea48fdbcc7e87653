/*
 * Tile view whose sprite takes the current theme's tile color and shows collision through alpha:
 * fully opaque while the tile collides, 0.4 once that ends. It listens on the player's theme
 * entity from Link until the entity is destroyed.
 */
using System.Collections.Generic;
using UnityEngine;

public class ColoredTileViewController : TileViewController, IThemeListener
{
    [SerializeField]
    private SpriteRenderer sprite;
    public override void Link(Entitas.IEntity entity, Entitas.IContext context)
    {
        base.Link(entity, context);
        // The color is applied here because the listener reports only later theme changes.
        UpdateTheme();

        var playerEntity = Contexts.sharedInstance.player.themeEntity;
        playerEntity.AddThemeListener(this);
    }

    public override void OnDestroyed(GameEntity entity)
    {
        base.OnDestroyed(entity);
        var playerEntity = Contexts.sharedInstance.player.themeEntity;
        playerEntity.RemoveThemeListener(this);
    }

    //Updates theme
    public void UpdateTheme()
    {
            sprite.color = GameServices.ThemeData.GetCurrentThemeData().tileColor;
    }

    public void OnTheme(PlayerEntity entity, string current, List<string> purchasedThemes)
    {
        UpdateTheme();
    }


    public override void OnCollide(GameEntity entity)
    {
        base.OnCollide(entity);
        sprite.SetAlpha( 1f);
    }

    public override void OnCollideRemoved(GameEntity entity)
    {
        base.OnCollideRemoved(entity);
        sprite.SetAlpha(.4f);
    }


}

/*
 * Block view that colors its sprite with the current theme's piece color at the entity's block
 * color index and recolors it on theme change. It plays the placement animation when the block is
 * parented to a grid and the destroyed animation when it is removed from the grid.
 */
using UnityEngine;
using System.Collections.Generic;
using Entitas;
using Entitas.Unity;


    public class NormalBlockViewController : BlockViewController, IRemovedFromGridListener, IThemeListener
    {
        public SpriteRenderer sprite;

        public override void Link(IEntity entity, IContext context)
        {
            base.Link(entity, context);
            var gameEntity = (GameEntity)entity;
            gameEntity.AddRemovedFromGridListener(this);
            UpdateTheme();

            // The listener is added on the player's theme entity, and OnDestroyed removes it so a
            // pooled view stops receiving theme events.
            var playerEntity = Contexts.sharedInstance.player.themeEntity;
            playerEntity.AddThemeListener(this);
        }

        public override void OnDestroyed(GameEntity entity)
        {
            base.OnDestroyed(entity);

            var playerEntity = Contexts.sharedInstance.player.themeEntity;
            playerEntity.RemoveThemeListener(this);
        }

        public override void OnParentGrid(GameEntity entity, GameEntity value)
        {
            base.OnParentGrid(entity, value);
            BoardAnimationUtils.PlacedAnimation(entity);
        }

        public void OnRemovedFromGrid(GameEntity entity)
        {
            BoardAnimationUtils.DestroyedAnimation(entity);
        }

        public void OnTheme(PlayerEntity entity, string current, List<string> purchasedThemes)
        {
            UpdateTheme();
        }

        //Updates theme
        void UpdateTheme()
        {
            // The block color index must lie within the theme's pieceColors array.
            sprite.color = GameServices.ThemeData.GetCurrentThemeData().pieceColors[gameEntity.blockColor.index].color;
        }
    }

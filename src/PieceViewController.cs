/*
 * Piece view that shows whether a piece can collide. While it collides, the collider is enabled,
 * sized from the entity's config when it can collide, and the blocker overlay is hidden. When
 * collision is removed, the collider is disabled and the overlay shown. Selection raises the
 * sorting order from 0 to 3, and the overlay uses the theme background color at 0.6 alpha.
 */
using UnityEngine;
using System.Collections.Generic;
using Entitas;
using Entitas.Unity;

public class PieceViewController : GameElementViewController, ICollideListener, IGameSelectedListener, IGameSelectedRemovedListener,
                                                                                ICollideRemovedListener, IThemeListener
{
    [SerializeField]
    SpriteRenderer blockerSprite;
    public BoxCollider2D collider;

    UnityEngine.Rendering.SortingGroup sortingGroup;

    /// <summary>
    /// The sorting group is cached in Awake so it is ready before any selection event.
    /// </summary>
    private void Awake()
    {
        sortingGroup = GetComponent<UnityEngine.Rendering.SortingGroup>();
    }

    public override void Link(IEntity entity, IContext context)
    {
        base.Link(entity, context);
        var gameEntity = (GameEntity)entity;

        gameEntity.AddCollideListener(this);
        gameEntity.AddCollideRemovedListener(this);
        gameEntity.AddGameSelectedListener(this);
        gameEntity.AddGameSelectedRemovedListener(this);
        var playerEntity = Contexts.sharedInstance.player.themeEntity;
        playerEntity.AddThemeListener(this);
        UpdateTheme();
    }

    // Updates the enabled flags for the sprite and collider
    public void OnCollide(GameEntity entity)
    {
        collider.enabled = true;
        blockerSprite.gameObject.SetActive(false);
        if (entity.canCollide)
            collider.size = ConfigManager.GetConfigEntity(entity.id.value).colliderConfig.size;
    }

    public override void OnDestroyed(GameEntity entity)
    {
        // Before pooling, the collider is disabled and reset to unit size, so a reused view does
        // not keep the previous entity's size.
        if (collider != null)
        {
            collider.enabled = false;
            collider.size = Vector3.one;
        }
        blockerSprite.gameObject.SetActive(false);
        base.OnDestroyed(entity);

        var playerEntity = Contexts.sharedInstance.player.themeEntity;
        playerEntity.RemoveThemeListener(this);
    }

    public void OnSelected(GameEntity entity)
    {
        sortingGroup.sortingOrder = 3;
    }

    public void OnSelectedRemoved(GameEntity entity)
    {
        sortingGroup.sortingOrder = 0;
    }

    public void OnCollideRemoved(GameEntity entity)
    {
        collider.enabled = false;
        blockerSprite.gameObject.SetActive(true);
    }

    //Updates theme
    void UpdateTheme()
    {
        blockerSprite.color = GameServices.ThemeData.GetCurrentThemeData().backgroundColor;
        // Alpha is set after the color, since assigning the theme color also replaces the alpha.
        blockerSprite.SetAlpha(.6f);
    }

    public void OnTheme(PlayerEntity entity, string current, List<string> purchasedThemes)
    {
        UpdateTheme();
    }
}

/*
 * Handles theme commands in the player context. A change command switches the current theme only
 * to one already in the purchased list. A purchase command adds a theme to that list once. Both
 * systems destroy every command entity, whether or not it changed anything.
 */
using Entitas;
using System.Collections.Generic;

public class ChangeThemeSystem : ReactiveSystem<PlayerEntity>
{
    private readonly PlayerContext playerContext;

    public ChangeThemeSystem(Contexts contexts) : base(contexts.player)
    {
        playerContext = contexts.player;
    }

    protected override ICollector<PlayerEntity> GetTrigger(IContext<PlayerEntity> context)
    {
        return context.CreateCollector(PlayerMatcher.ChangeThemeCommand);
    }

    protected override bool Filter(PlayerEntity entity)
    {
        return true;
    }

    protected override void Execute(List<PlayerEntity> entities)
    {
        foreach (PlayerEntity entity in entities)
        {
            string themeId = entity.changeThemeCommand.themeId;

            if (playerContext.theme.purchasedThemes.Contains(themeId))
            {
                // Unpurchased theme ids are ignored silently.
                playerContext.ReplaceTheme(themeId, playerContext.theme.purchasedThemes);
            }
        }

        // Destroyed after the loop, from the end, once every command has been read.
        for (int i = entities.Count - 1; i >= 0; i--)
        {
            entities[i].Destroy();
        }
    }
}

public class PurchaseThemeSystem : ReactiveSystem<PlayerEntity>
{
    private readonly PlayerContext playerContext;

    public PurchaseThemeSystem(Contexts contexts) : base(contexts.player)
    {
        playerContext = contexts.player;
    }

    protected override ICollector<PlayerEntity> GetTrigger(IContext<PlayerEntity> context)
    {
        return context.CreateCollector(PlayerMatcher.PurchaseThemeCommand);
    }

    protected override bool Filter(PlayerEntity entity)
    {
        return true;
    }

    protected override void Execute(List<PlayerEntity> entities)
    {
        foreach (PlayerEntity entity in entities)
        {
            string themeId = entity.purchaseThemeCommand.themeId;
            if (!playerContext.theme.purchasedThemes.Contains(themeId))
            {
                playerContext.theme.purchasedThemes.Add(themeId);
                // The list is edited in place, so the theme is replaced with the same current id
                // to signal the change.
                playerContext.ReplaceTheme(playerContext.theme.current, playerContext.theme.purchasedThemes);
            }
        }

        for (int i = entities.Count - 1; i >= 0; i--)
        {
            entities[i].Destroy();
        }
    }
}

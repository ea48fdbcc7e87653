/*
 * Starts block animations on the game board. The play and placed helpers run only when the
 * entity's parent grid is the board entity, so pieces still outside the board are left alone. The
 * destroy helpers create animations that are marked to destroy the entity when they complete.
 */
using UnityEngine;

public static class BoardAnimationUtils
{

    public static void PlayMecanimAnimation(GameEntity entity, Animator animator, string triggerKey = "Idle")
    {
        var gameContext = Contexts.sharedInstance.game;

        if (entity.parentGrid.value.Equals(gameContext.boardEntity))
        {
            // After the Animator state is started, the entity's scale is set back to Vector3.one.
            animator.Play(triggerKey);

            //Hack
            entity.ReplaceScale(Vector3.one);
        }
    }

    public static void MecanimPlacedAnimation(GameEntity entity, Animator animator, string triggerKey = "Placed")
    {
        var gameContext = Contexts.sharedInstance.game;

        if (entity.parentGrid.value.Equals(gameContext.boardEntity))
        {
            animator.Play(triggerKey);

            //Hack
            entity.ReplaceScale(Vector3.one);
        }
    }

    public static void PlacedAnimation(GameEntity entity)
    {
        var gameContext = Contexts.sharedInstance.game;

        if (entity.parentGrid.value.Equals(gameContext.boardEntity))
        {
            // Scales from the selected-piece scale down to 1 over PLACED_DURATION, with the
            // default linear easing.
            entity.CreateScaleAnimation(Vector3.one * Constants.Game.SELECTED_PIECE_BLOCK_SCALE, Vector3.one, Constants.Animation.PLACED_DURATION);
        }
    }

    public static void MecanimDestroyedAnimation(GameEntity entity, string triggerKey = "DestroyBlock", float duration = Constants.Animation.DESTROYED_DURATION)
    {
        // Passes no delay, not single, and destroyOnComplete true, so the block entity is removed
        // once the duration runs out.
        entity.CreateMecanimAnimation(triggerKey, duration, 0, false, true);
    }

    public static void DestroyedAnimation(GameEntity entity)
    {
        // Shrinks the block from full size to zero with BackEaseIn, then destroys it on
        // completion.
        entity.CreateScaleAnimation(Vector3.one, new Vector3(0, 0, 0), Constants.Animation.DESTROYED_DURATION, 0, false, true, null, Easing.Functions.BackEaseIn);
    }
}

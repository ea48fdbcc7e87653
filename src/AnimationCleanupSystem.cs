/*
 * Destroys every animation entity still listed on a game entity once that entity loses its
 * AnimatingEntity component, so its queued or running animations do not outlive it.
 */
using Entitas;
using Entitas.Unity;

public class AnimationCleanupSystem : IInitializeSystem
{

    readonly GameContext gameContext;

    public AnimationCleanupSystem(Contexts contexts)
    {
        gameContext = contexts.game;
    }

    public void Initialize()
    {
        gameContext.GetGroup(GameMatcher.AnimatingEntity).OnEntityRemoved += OnAnimatingEntityRemoved;
    }

    /// <summary>
    /// The removed component arrives as an argument because the entity no longer carries it.
    /// </summary>
    void OnAnimatingEntityRemoved(IGroup<GameEntity> group, GameEntity entity, int index, IComponent component)
    {
        AnimatingEntityComponent animatingEntity = (AnimatingEntityComponent)component;
        foreach (AnimationEntity animation in animatingEntity.animationEntities)
        {
            animation.Destroy();
        }
    }
}

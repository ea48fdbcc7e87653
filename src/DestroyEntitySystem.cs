/*
 * Destroys game entities once they are flagged Destroyed, and on teardown destroys every entity
 * that still has a View.
 */
using Entitas;

public class DestroyEntitySystem : ReactiveSystem<GameEntity>, ITearDownSystem
{
    public DestroyEntitySystem(Contexts contexts) : base(contexts.game)
    {
    }

    protected override ICollector<GameEntity> GetTrigger(IContext<GameEntity> context)
    {
        return context.CreateCollector(GameMatcher.Destroyed);
    }

    protected override bool Filter(GameEntity entity)
    {
        // Rechecks the flag because it may have been cleared after the entity was collected.
        return entity.isDestroyed;
    }

    protected override void Execute(System.Collections.Generic.List<GameEntity> entities)
    {
        foreach (GameEntity e in entities)
        {
            e.Destroy();
        }
    }

    public void TearDown()
    {
        // GetEntities returns an array, so destroying entities does not disturb the loop.
        GameEntity[] entities = Contexts.sharedInstance.game.GetGroup(GameMatcher.View).GetEntities();
        foreach (GameEntity entity in entities)
        {
            entity.Destroy();
        }
    }
}

/*
 * Tile view that enables its collider while the entity collides, sizing it from the entity's
 * config when it can collide, and disables it when collision ends or the entity is destroyed.
 */
using UnityEngine;
using Entitas;

public class TileViewController : GameElementViewController, ICollideListener, ICollideRemovedListener
{
    public BoxCollider2D collider;

    public override void Link(IEntity entity, IContext context)
    {
        base.Link(entity, context);
        var gameEntity = (GameEntity)entity;
        gameEntity.AddCollideListener(this);
        gameEntity.AddCollideRemovedListener(this);
    }

    // Updates the enabled flags for the sprite and collider
    public virtual void OnCollide(GameEntity entity)
    {
        collider.enabled = true;
        if (entity.canCollide)
            collider.size = ConfigManager.GetConfigEntity(entity.id.value).colliderConfig.size;
    }

    public override void OnDestroyed(GameEntity entity)
    {
        if (collider != null)
        {
            collider.enabled = false;
            // Size returns to one on destruction so a pooled view does not keep the last
            // configured size.
            collider.size = Vector3.one;
        }
        base.OnDestroyed(entity);
    }

    public virtual void OnCollideRemoved(GameEntity entity)
    {
        collider.enabled = false;
    }
}

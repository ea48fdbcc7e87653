/*
 * Base view for game entities that copies the entity's position, scale and angle onto the local
 * transform and reparents the object when its view parent or parent grid is set or removed. Link
 * registers the view for each of these events and for destruction, which unlinks the object and
 * returns it to the object pool.
 */
using UnityEngine;
using Entitas;
using Entitas.Unity;

public class GameElementViewController : ViewController, IPositionListener, IScaleListener, IAngleListener, 
                                            IDestroyedListener, IViewParentListener, IViewParentRemovedListener, 
                                                IParentGridListener, IParentGridRemovedListener
{
    /// <summary>
    /// Read through the GameObject's entity link, so it is usable only between Link and the unlink
    /// in OnDestroyed.
    /// </summary>
    protected GameEntity gameEntity
    {
        get
        {
            return (GameEntity)gameObject.GetEntityLink().entity;
        }
    }

    public override void Link(IEntity entity, IContext context)
    {
        base.Link(entity, context);
        var gameEntity = (GameEntity)entity;
        
        gameEntity.AddPositionListener(this);

        gameEntity.AddScaleListener(this);
        gameEntity.AddAngleListener(this);
        gameEntity.AddDestroyedListener(this);
        
        gameEntity.AddParentGridListener(this);
        gameEntity.AddParentGridRemovedListener(this);
        gameEntity.AddViewParentListener(this);
        gameEntity.AddViewParentRemovedListener(this);
    }

    override public void Show()
    {
        var entity = (GameEntity)gameObject.GetEntityLink().entity;
        // With no linked entity the object is not activated.
        if (entity == null)
            return;
        base.Show();
    }

    // Moves the game object in the scene to the appropriate position.
    public void OnPosition(GameEntity entity, Vector3 value)
    {
        transform.localPosition = value;
    }

    public void OnScale(GameEntity entity, Vector3 value)
    {
        transform.localScale = value;
    }

    public void OnAngle(GameEntity entity, Vector3 value)
    {
        transform.localEulerAngles = value;
    }

    public virtual void OnDestroyed(GameEntity entity)
    {
        // Unlinking before pooling leaves a reused object without a reference to the destroyed
        // entity.
        gameObject.Unlink();
        ObjectPool.GetInstance().ReturnObject(gameObject);
    }
    #region Parent
    public void OnViewParent(GameEntity entity, GameObject value)
    {
        if (value)
            transform.SetParent(value.transform);
    }

    public void OnViewParentRemoved(GameEntity entity)
    {
        transform.SetParent(null);
    }

    public virtual void OnParentGrid(GameEntity entity, GameEntity value)
    {
        // Reparents under the grid's view only when the grid entity has one; otherwise the parent
        // is left unchanged.
        if (value.hasView)
            transform.SetParent(value.view.controller.transform);
    }

    public void OnParentGridRemoved(GameEntity entity)
    {
        transform.SetParent(null);
    }
    #endregion
}

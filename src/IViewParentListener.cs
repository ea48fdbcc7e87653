/*
 * Receives a game entity and its new parent GameObject.
 */
using UnityEngine;

public interface IViewParentListener
{
    void OnViewParent(GameEntity entity, GameObject value);
}

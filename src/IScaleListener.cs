/*
 * Receives a game entity and its new scale vector.
 */
using UnityEngine;

public interface IScaleListener
{
    void OnScale(GameEntity entity, Vector3 value);
}

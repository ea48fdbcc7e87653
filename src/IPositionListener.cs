/*
 * Receives a game entity and its new position vector.
 */
using UnityEngine;

public interface IPositionListener
{
    void OnPosition(GameEntity entity, Vector3 value);
}

/*
 * Finds the game entities whose 2D colliders sit under a world point, by way of each hit
 * GameObject's entity link.
 */
using System.Collections.Generic;
using Entitas.Unity;
using UnityEngine;

public static class InputUtils
{
    public static List<GameEntity> GetRaycastEntities(Vector3 worldPosition)
    {
        var result = new List<GameEntity>();

        // A zero direction makes RaycastAll return the colliders that overlap the point itself.
        var hits = Physics2D.RaycastAll(worldPosition, Vector2.zero);

        for (var i = 0; i < hits.Length; ++i)
        {
            var go = hits[i].collider.gameObject;

            // Hits without an entity link, or with a link that has no entity, are left out.
            if (go.GetEntityLink() != null && go.GetEntityLink().entity != null)
            {
                var entity = (GameEntity)go.GetEntityLink().entity;
                result.Add(entity);
            }
        }

        return result;
    }
}
